namespace Garletor.ProjectApi.Implementation.ProjectTrackingXml.projectSerialization {


    // Given a string of XML, this serializer returns an object that can be used to access or
    // manipulate data within the XML. The XML is evaluated against the schema that is used to
    // generate this serializer. If the XML being serializer does not satisfy the schema then
    // the serializer might not respond appropriately. In addition, it is not guaranteed that
    // the errors reported will accurately reflect the true cause of the problem. Use the
    // serializer with care.
    public class projectSerializer : System.Xml.Serialization.XmlSerializer {
        
        // This method is invoked from the generated serializer.
        protected override void Serialize(object objectToSerialize, System.Xml.Serialization.XmlSerializationWriter writer) {
            // The writer must be a projectSerializationWriter and the object a project; otherwise
            // the cast throws InvalidCastException.
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.projectSerialization.projectSerializationWriter syntheticWriter = ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projectSerialization.projectSerializationWriter)(writer));
            // All element output is delegated to this writer method.
            syntheticWriter.Write10_project(((Garletor.ProjectApi.Implementation.ProjectTrackingXml.project)(objectToSerialize)));
        }
        
        // This method is invoked from the generated serializer.
        protected override object Deserialize(System.Xml.Serialization.XmlSerializationReader reader) {
            // The reader must be a projectSerializationReader; any other reader makes the cast
            // throw InvalidCastException.
            Garletor.ProjectApi.Implementation.ProjectTrackingXml.projectSerialization.projectSerializationReader syntheticReader = ((Garletor.ProjectApi.Implementation.ProjectTrackingXml.projectSerialization.projectSerializationReader)(reader));
            // Returned untyped; project.Deserialize casts it back to project.
            object o = syntheticReader.Read10_project();
            return o;
        }
    }
}
