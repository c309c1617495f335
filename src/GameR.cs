
public class GameR {
	//游戏声音开关
	public static bool bSound=true;
}
