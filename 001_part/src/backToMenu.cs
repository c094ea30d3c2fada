using UnityEngine;
[System.Serializable]
public class backToMenu : MonoBehaviour {
	public  string  Level = "";
	public virtual  void  Start (){
	}
	public virtual  void  Update (){
	    //back button or Escape as back button for Android
		if(Application.platform == RuntimePlatform.Android && Input.GetKey(KeyCode.Escape)) Application.LoadLevel(Level);
	}
}
