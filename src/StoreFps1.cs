using UnityEngine;

//商店界面 (level 0)
public class StoreFps1 : MonoBehaviour {

	public static StoreFps1 storeScript=null;
	//显示的金币
	public int coins=0;

	void Start () {
		storeScript=this;
	}

	public void updateStoreFps1(){
		coins=PlayerRManager.player.coins;
	}
}
