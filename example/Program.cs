public static class Program
{
    public static void Main()
    {
        GameScene.Build();
    }
}
