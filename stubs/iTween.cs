// Stand-in for the iTween camera fades: the fade is left to the renderer; each call is printed to standard output.
public class iTween
{
	public static void CameraFadeAdd()
	{
		System.Console.WriteLine("fade: add");
	}

	public static void CameraFadeFrom(float amount, float time)
	{
		System.Console.WriteLine("fade: from " + Text(amount) + " over " + Text(time) + " s");
	}

	public static void CameraFadeTo(float amount, float time)
	{
		System.Console.WriteLine("fade: to " + Text(amount) + " over " + Text(time) + " s");
	}

	static string Text(float value)
	{
		return value.ToString(System.Globalization.CultureInfo.InvariantCulture);
	}
}
