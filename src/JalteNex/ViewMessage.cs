namespace JalteNex
{
    /// <summary>
    /// Message d'une vue (clic droit sur une molécule ou un graphe) : ce qui s'est passé et l'identifiant de
    /// la vue qui l'envoie.
    /// </summary>
    public class ViewMessage
    {
        public VIEW_MESSAGE Message { get; set; }
        public string Identifier { get; set; }

        public ViewMessage(VIEW_MESSAGE message, string identifier)
        {
            Message = message;
            Identifier = identifier;
        }

        public ViewMessage(ViewMessage other)
        {
            Message = other.Message;
            Identifier = other.Identifier;
        }
    }
}
