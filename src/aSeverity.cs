namespace Intermec.Application.SmartSystems.EventViewer
{
    /// <summary>
    /// A severity code as stored in itcSeverity, and the label shown for it.
    /// </summary>
    public struct aSeverity
    {
        public string name;
        public string literal;
    }
}
