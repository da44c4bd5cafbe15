namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization
{


    // Given a string of XML, this serializer returns an object that can be used to access or
    // manipulate data within the XML. The XML is evaluated against the schema that is used to
    // generate this serializer. If the XML being serializer does not satisfy the schema then
    // the serializer might not respond appropriately. In addition, it is not guaranteed that
    // the errors reported will accurately reflect the true cause of the problem. Use the
    // serializer with care.
    public class projecttrackingupdateownerSerializer : System.Xml.Serialization.XmlSerializer
    {

        // This method is invoked from the generated serializer.
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            // The writer must be a projecttrackingupdateownerSerializationWriter; any other writer
            // makes the cast throw InvalidCastException.
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.projecttrackingupdateownerSerializationWriter syntheticWriter = ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.projecttrackingupdateownerSerializationWriter)(writer));
            // The object must be a projecttrackingupdateowner, or this cast throws. All element
            // output is delegated to the writer method.
            syntheticWriter.Write14_projecttrackingupdateowner(((projecttrackingupdateowner)(objectToSerialize)));
        }

        // This method is invoked from the generated serializer.
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            // The reader must be a projecttrackingupdateownerSerializationReader; any other reader
            // makes the cast throw InvalidCastException.
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.projecttrackingupdateownerSerializationReader syntheticReader = ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdateownerSerialization.projecttrackingupdateownerSerializationReader)(reader));
            // Returned untyped; projecttrackingupdateowner.Deserialize casts it back to its own
            // type.
            object o = syntheticReader.Read14_projecttrackingupdateowner();
            return o;
        }
    }
}
