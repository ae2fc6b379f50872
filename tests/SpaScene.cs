public static class SpaScene
{
    public static void Build() { }
}
