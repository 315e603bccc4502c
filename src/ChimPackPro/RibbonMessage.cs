namespace ChimPackPro
{
    /// <summary>
    /// Sent by a ribbon chooser when its menu opens; Message holds the chooser's Name ("Cristal1",
    /// "OM2", "Fragment1", ...), which tells the page which slot the next choice goes to.
    /// </summary>
    public class RibbonMessage
    {
        public string Message { get; set; }
    }
}
