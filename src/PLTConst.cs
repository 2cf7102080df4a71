public class PLTConst
{

	public const int MODE_1P = 1;
	public const int MODE_2P = 2;

	public const string ANDROID_APP_ID = "com.plt.soccer";

}
