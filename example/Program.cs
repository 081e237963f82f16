class P { static void Main() { Scenes.Register(); } }
