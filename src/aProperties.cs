namespace Intermec.Application.SmartSystems.EventViewer
{
    /// <summary>
    /// A message catalog, by the name in SSLOG_name.xml, and the whole text of that file.
    /// </summary>
    public struct aProperties
    {
        public string name;
        public string xmlString;
    }
}
