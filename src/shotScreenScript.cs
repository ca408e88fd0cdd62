using UnityEngine;
using System.IO;

/// <summary>
/// One of the results panel's five thumbnails: shows highlight shot num, the file
/// "Screenshot"+num+".png" that GlobalVar.doJT captured, on this object's UITexture.
/// </summary>
public class shotScreenScript : MonoBehaviour {
	
	public int num;
	
	// Runs when TitWaveOverScript first activates the thumbnail.
	void Start(){
		// A screenshot given only a file name is written to persistentDataPath.
		string path=Application.persistentDataPath+"/Screenshot"+num.ToString()+".png";
		if(File.Exists(path)){
			Texture2D tex=new Texture2D(2,2);
			tex.LoadImage(File.ReadAllBytes(path));
			UITexture uitex=(UITexture)GetComponent("UITexture");
			uitex.mainTexture=tex;
		}
	}
}
