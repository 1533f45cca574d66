// The start: plays the Unity player's part for the game's scripts (see README.md).
public static class Program
{
    public static void Main(string[] args)
    {
    }
}
