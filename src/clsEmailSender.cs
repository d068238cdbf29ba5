namespace eCommLib
{
    /// <summary>
    /// clsUsers imports this class's static members; it has none yet.
    /// </summary>
    public static class clsEmailSender
    {
    }
}
