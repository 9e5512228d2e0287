// placeholder, replaced by the example
public static class Program { public static void Main() { } }
