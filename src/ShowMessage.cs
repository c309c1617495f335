using UnityEngine;

public class ShowMessage : MonoBehaviour {

	public static ShowMessage msg=null;
	//屏幕上的消息
	public string message=string.Empty;

	void Start () {
		msg=this;
	}

	public void showMsg(string text){
		message=text;
		Debug.Log(text);
	}
}
