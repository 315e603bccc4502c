namespace Cinetique
{
    /// <summary>
    /// Message envoyé par le Messenger à la grille des cellules (TableCellules).
    /// </summary>
    public class MessageAutomate
    {
        public MESSAGE_AUTOMATE Message { get; set; }
    }
}
