namespace LanroRen
{
    /// <summary>
    /// An attribute of a node
    /// </summary>
    public class hkAttribute
    {
        public float DefaultValue { get; set; }
    }
}
