namespace eCommLib.Classes
{
  /// <summary>
  /// Values shared across the library for the signed-in session.
  /// </summary>
  public static class PubClass
  {
    /// <summary>
    /// The signed-in user's name, sent with every store request.
    /// </summary>
    public static string UserName { get; set; }
  }
}
