using UnityEngine;

public class PlayerRManager : MonoBehaviour {

	public static PlayerRManager player=null;
	public int coins=0;

	void Start () {
		player=this;
	}

	public void setCoins(int value){
		coins=value;
	}
}
