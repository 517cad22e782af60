/*
 * Fetches a cross-promotion app list and shows it as a scrolling IMGUI menu. Start posts bundleID
 * when it is not empty. WaitForPost stores the reply, and Parse reads it as a JSON array of
 * objects into parallel lists, starting one icon download per img entry. OnGUI always prints the
 * errors log and, while AppListEnable is set, draws a button per name with its icon.
 */
using System;
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

public class MoreGames:MonoBehaviour {

	public string bundleID;
	private string MOARGAMESURL = string.Empty;
	private string URL = "http://moregames.example/crossprom/returnapp.php";
	private string rawData;
	private Vector2 scrollPosition;
	
	private Texture2D background;

	private Texture2D moregamesButton;

	private float size;
	private float offset;
	private Rect rect;
	private Dictionary<string,Texture2D> icons;
	private List<string> iconURLs;
	private List<string> names;
	private List<string> urls;
	bool ListLoaded = false;
	bool IconsLoaded = false;
	private string errors = string.Empty;
	
	public bool AppListEnable = false;
	void Start () {
		background = Resources.Load<Texture2D> ("controls/pad"); 
		moregamesButton = Resources.Load<Texture2D> ("buttons/lb_center"); 
		// size is a quarter of the smaller view side, and offset is a quarter of size: a 1280 by
		// 720 view gives 180 and 45.
		size = Mathf.Min (MApplication.instance.viewArea.height, MApplication.instance.viewArea.width)/4;
		offset = size*0.25f;
		recalculateRect (size);
		icons = new Dictionary<string, Texture2D>();
		iconURLs = new List<string>();
		names = new List<string>();
		urls = new List<string>();

		if (bundleID != string.Empty) {
			POST();
		}
	}
	
	private void Parse() { //Parse the game list
		List<object> apps = MiniJSON.Json.Deserialize (rawData) as List<object>;
		foreach (object app in apps) {
			Dictionary<string, object> oneApp = app as Dictionary<string, object>;
			// OnGUI matches the lists by index, so they line up only when every app has all three
			// keys.
			foreach (KeyValuePair<string,object> keyvalue in oneApp){
				if (keyvalue.Key == "name") {
					names.Add (keyvalue.Value.ToString ());
				}
				if (keyvalue.Key == "url"){
					urls.Add (keyvalue.Value.ToString ()); 
				}
				if (keyvalue.Key == "img"){
					iconURLs.Add (keyvalue.Value.ToString ());
					LoadIcon(keyvalue.Value.ToString ());	
				}
			}
		}
	}
	
	private void LoadIcon(string url) { //Load icons	
		WWW www = new WWW(url);
		StartCoroutine(WaitForIcon (www,url));
	}
	
	private IEnumerator WaitForIcon(WWW www, string url){
		yield return www;
		if (www.error == null) {
			icons [url] = www.texture;
			// Duplicate URLs share one dictionary entry, so completion is checked against the
			// distinct count. For example, three img entries with two alike finish after two
			// textures.
			if (icons.Count == iconURLs.Distinct ().Count ()) {
				errors += "\nIcon loaded: " + url;
				IconsLoaded = true;
			}
		} 
		else {
			Debug.LogWarning("Warning: can't load icon: "+url+"\n"+www.error);
			errors += "\nWarning: can't load icon: "+url+"\n"+www.error;
		}
	}

  void OnGUI() {
	GUILayout.Label (errors);
	if (AppListEnable) {
		//Destroy menu when "BACK" pressed
		if (Input.GetKeyDown (KeyCode.Escape)) {
			// Destroying the object ends the menu and any coroutines still waiting on downloads.
			Destroy (gameObject);
		}
		
		//If there is a list, do the interface part and make a list of games with icon:
		GUILayout.BeginArea (new Rect (0, 0, MApplication.instance.viewArea.width, MApplication.instance.viewArea.height));
		scrollPosition = GUILayout.BeginScrollView (scrollPosition);
		if (Input.touches.Length > 0) {
			scrollPosition += Input.touches [0].deltaPosition;
		}
		// Splits the view height evenly over the apps: 720 with 4 apps gives rows of 180.
		float sizeOneApp = names.Count > 0 ? MApplication.instance.viewArea.height / names.Count : MApplication.instance.viewArea.height; //Height for one app
		float iconSize = Mathf.Min (size, sizeOneApp); //SIze of icon
		for(int i=0;i<names.Count;i++) {
			
			GUILayout.BeginHorizontal ();
			if (GUILayout.Button(names[i],new GUIStyle(){normal = new GUIStyleState(){background = background,
						textColor = new Color(1,1,1)}, alignment = TextAnchor.MiddleCenter,stretchWidth = true},GUILayout.ExpandHeight(true))){
				Application.OpenURL (urls[i]);
			}
			if (icons.ContainsKey(iconURLs[i])) {
				// Centres the icon vertically in row i: rows of 180 with a 120 icon put it at 30 +
				// 180*i.
				GUI.DrawTexture(new Rect(10, (sizeOneApp-iconSize)*0.5f+sizeOneApp*i, iconSize, iconSize), icons [iconURLs [i]]);
			}
			GUILayout.EndHorizontal ();
		}
		GUILayout.EndScrollView ();
		GUILayout.EndArea ();
	}
  }

	private void recalculateRect(float s){
		// Places an s by s square inset by offset from the left and bottom edges, since GUI y
		// grows downward.
		rect = new Rect (offset,Screen.height-s-offset,s,s);
	}
	
	//POST "bundleID name to the server" Use this for requests
	public void POST(){
		WWWForm form = new WWWForm();
		form.AddField("id", bundleID);
		WWW www = new WWW(URL,form);
		StartCoroutine(WaitForPost(www,form));
	}
	
	private IEnumerator WaitForPost(WWW www, WWWForm form){
		yield return www;
		// Parse runs only after an error-free reply; a failed post only adds a warning to the log.
		if (www.error == null) {
			rawData = www.text;
			ListLoaded = true;
			Debug.Log ("WWW Ok!: " + www.text);
			errors += "\nOK!: "+www.text;
			Parse ();
		} else {
				Debug.Log ("WWW Error: " + www.error);
				errors += "\nWarning: can't post: "+www.error;
		}
	}
}
