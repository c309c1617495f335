using UnityEngine;
using UnityEngine.Advertisements;

public class UnityAds : MonoBehaviour {

	public static UnityAds unityads=null;

	void Start () {
		unityads=this;
		Advertisement.Initialize (AdsIds.unityId);
	}

	//显示视频广告
	public bool ShowAds(){
		if (Advertisement.IsReady ("video")) {
			Advertisement.Show ("video");
			return true;
		}
		return false;
	}

	//显示 reword 广告
	public bool ShowRewordAd(){
		if (Advertisement.IsReady ("rewardedVideo")) {
			ShowOptions options = new ShowOptions ();
			options.resultCallback = HandleShowResult;
			Advertisement.Show ("rewardedVideo", options);
			return true;
		}
		return false;
	}

	// 看完视频广告，获取奖励
	private void HandleShowResult(ShowResult result){
		if (result == ShowResult.Finished) {
			PlayerRManager.player.setCoins (PlayerRManager.player.coins+5000);
			ShowMessage.msg.showMsg ("Get 5000 Coins!");
			if(Application.loadedLevel==0){
				StoreFps1.storeScript.updateStoreFps1 ();
			}else{
				PlayUI.playUIScript.updatePlayData();
			}
		}
	}
}
