namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization
{


    // Given a string of XML, this serializer returns an object that can be used to access or
    // manipulate data within the XML. The XML is evaluated against the schema that is used to
    // generate this serializer. If the XML being serializer does not satisfy the schema then
    // the serializer might not respond appropriately. In addition, it is not guaranteed that
    // the errors reported will accurately reflect the true cause of the problem. Use the
    // serializer with care.
    public class projecttrackingupdatestatusSerializer : System.Xml.Serialization.XmlSerializer
    {

        // This method is invoked from the generated serializer.
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer)
        {
            // The writer must be a projecttrackingupdatestatusSerializationWriter; any other
            // writer makes the cast throw InvalidCastException.
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization.projecttrackingupdatestatusSerializationWriter syntheticWriter = ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization.projecttrackingupdatestatusSerializationWriter)(writer));
            // The object must be a projecttrackingupdatestatus, or this cast throws. All element
            // output is delegated to the writer method.
            syntheticWriter.Write12_projecttrackingupdatestatus(((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatus)(objectToSerialize)));
        }

        // This method is invoked from the generated serializer.
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader)
        {
            // The reader must be a projecttrackingupdatestatusSerializationReader; any other
            // reader makes the cast throw InvalidCastException.
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization.projecttrackingupdatestatusSerializationReader syntheticReader = ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projecttrackingupdatestatusSerialization.projecttrackingupdatestatusSerializationReader)(reader));
            // Returned untyped; projecttrackingupdatestatus.Deserialize casts it back to its own
            // type.
            object o = syntheticReader.Read12_projecttrackingupdatestatus();
            return o;
        }
    }
}
