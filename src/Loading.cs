using UnityEngine;
using System.Collections;

//加载界面
public class Loading : MonoBehaviour {

	public static Loading loadScript=null;

	void Start () {
		loadScript=this;
	}

	//稍后隐藏加载界面
	public void HideLoadingDeleay(){
		StartCoroutine("HideLoading");
	}

	private IEnumerator HideLoading(){
		yield return new WaitForSeconds (0.5f);
		gameObject.SetActive(false);
	}
}
