using UnityEngine;

//游戏界面
public class PlayUI : MonoBehaviour {

	public static PlayUI playUIScript=null;
	//显示的金币
	public int coins=0;

	void Start () {
		playUIScript=this;
	}

	public void updatePlayData(){
		coins=PlayerRManager.player.coins;
	}
}
