namespace DataBase
{
    /// <summary>
    /// Exceptions de la base de données ; PotpH en importe les membres statiques (using static).
    /// </summary>
    public static class clsException
    {
    }
}
