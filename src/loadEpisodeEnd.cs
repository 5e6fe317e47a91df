/*
 * When a collider named either trigger enters this object's trigger, it calls TalletaPisteet on
 * the car script, flags the named episode in PlayerPrefs, sets valittuTaso to 1 and loads that
 * episode's scene index.
 */
using UnityEngine;

[System.Serializable]
public class loadEpisodeEnd : MonoBehaviour
{
	public string episodeName;
	public liikutaAutosIxberel skripti; 


	// Use this for initialization
	public virtual void  Start (){
		
		GameObject autoObj=null;
		autoObj = GameObject.Find("L200-FBX_oma");
		// The lookup is by exact object name; if no object matches, skripti keeps its Inspector
		// value.
		if(autoObj!=null) skripti = (liikutaAutosIxberel) autoObj.GetComponent(typeof(liikutaAutosIxberel));
	}
	
	// Update is called once per frame
	public virtual void  Update (){
	}
	
	public virtual void  lataaTaso (){
		// Only "Episode2" and "Episode3" act; any other episodeName saves and loads nothing.
		if(episodeName =="Episode2"){
			skripti.TalletaPisteet();
			PlayerPrefs.SetInt( "Episode2",1);
			PlayerPrefs.SetInt ("valittuTaso", 1);
			// Saving before LoadLevel writes the flags out before this scene is replaced.
			PlayerPrefs.Save();
			Application.LoadLevel(2);
		}


		if(episodeName =="Episode3"){
			skripti.TalletaPisteet();
			PlayerPrefs.SetInt( "Episode3",1);
			PlayerPrefs.SetInt ("valittuTaso", 1);
			PlayerPrefs.Save();
			Application.LoadLevel(3);
		}
	}
	
	public virtual  void  OnTriggerEnter ( Collider other   ){
	if(other.gameObject.name == "Collider_trigger_oikea" || other.gameObject.name=="Collider_trigger_vasen" ) lataaTaso();
	}
}
