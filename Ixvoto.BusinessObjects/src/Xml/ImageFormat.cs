namespace Ixvoto.BusinessObjects.Xml
{
    /// <summary>
    /// Format of the image a <see cref="Command"/> exports; no element of it is read or written
    /// by the program.
    /// </summary>
    [System.SerializableAttribute()]
    [System.Xml.Serialization.XmlTypeAttribute(Namespace = "http://www.dataviewer.example/Renvora/GraphicalDataViewer")]
    public class ImageFormat
    {
    }
}
