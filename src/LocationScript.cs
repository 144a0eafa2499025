/*
 * Sets up the arena at Awake from the saved "LocationDesign" value: sky object, wall and floor
 * textures, snow light colours and the dust effect. Values 0 to 3 are four normal themes. Values 8
 * to 11 are winter versions of the same four, with tinted snow lights and winter floor textures.
 * Any other value leaves the textures unchanged. Afterwards the saved game mode and target score
 * decide whether the dust object is switched on, destroyed or left as the location set it.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LocationScript : MonoBehaviour {

	/// <summary>
	/// Overwritten in Awake from ObscuredPrefs, so any value set in the Inspector is replaced.
	/// </summary>
	public int LocationInt;
	public Material WallMaterial;
	public Material FloorMaterial;
	public GameObject DustGO;
	public GameObject SkySnowGO;
	public GameObject SkyNormalGO;

	public GameObject SnowLight1;
	public GameObject SnowLight2;
	
	/// <summary>
	/// Runs in Awake, so the materials are changed before any Start method runs. WallMaterial and
	/// FloorMaterial are material references, so every renderer sharing them shows the new
	/// textures.
	/// </summary>
	void Awake(){



		LocationInt = ObscuredPrefs.GetInt("LocationDesign");
		
		if(LocationInt == 0){
			
			// Only the sky objects are null-checked. DustGO must be assigned for locations 1 and 9
			// and for the dust condition below. SnowLight1 and SnowLight2 must be assigned for
			// locations 8 to 11.
			if(SkyNormalGO){
				SkyNormalGO.SetActive(true);
			}
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Grass") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Grass") as Texture);

		}
		
		if(LocationInt == 1){
			
			if(SkyNormalGO){
				SkyNormalGO.SetActive(true);
			}
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Arab") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Arab") as Texture);
			// Location 1 turns dust on here. The final block keeps it for this location even when
			// the game-mode condition fails.
			DustGO.SetActive(true);
			
		}
		
		if(LocationInt == 2){
			
			if(SkyNormalGO){
				SkyNormalGO.SetActive(true);
			}
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Industrial") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Industrial") as Texture);
			
		}

		if(LocationInt == 3){
			
			if(SkyNormalGO){
				SkyNormalGO.SetActive(true);
			}
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Urban") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Urban") as Texture);
			
		}
		
		if(LocationInt == 8){
			
			// Colour components are byte values divided by 255. For example, 184/255 ≈ 0.72 red
			// and 231/255 ≈ 0.91 green, with full blue and alpha.
			SnowLight1.GetComponent<Light>().color = new Color(184.0f/255.0f,231.0f/255.0f,1,1);
			SnowLight2.GetComponent<Light>().color = new Color(223.0f/255.0f,1,1,1);
			
			if(SkySnowGO){
				SkySnowGO.SetActive(true);
			}
			// The winter locations reuse the normal wall textures; only the floor changes to a
			// "Winter" variant.
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Grass") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Grass Winter") as Texture);
			
		}
		
		if(LocationInt == 9){
			
			SnowLight1.GetComponent<Light>().color = new Color(184.0f/255.0f,231.0f/255.0f,1,1);
			SnowLight2.GetComponent<Light>().color = new Color(223.0f/255.0f,1,1,1);
			
			if(SkySnowGO){
				SkySnowGO.SetActive(true);
			}
			
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Arab") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Arab Winter") as Texture);
			DustGO.SetActive(true);
			
		}
		
		if(LocationInt == 10){
			
			SnowLight1.GetComponent<Light>().color = new Color(184.0f/255.0f,231.0f/255.0f,1,1);
			SnowLight2.GetComponent<Light>().color = new Color(223.0f/255.0f,1,1,1);
			
			if(SkySnowGO){
				SkySnowGO.SetActive(true);
			}
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Industrial") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Industrial Winter") as Texture);
			
		}
		
		if(LocationInt == 11){
			
			SnowLight1.GetComponent<Light>().color = new Color(184.0f/255.0f,231.0f/255.0f,1,1);
			SnowLight2.GetComponent<Light>().color = new Color(223.0f/255.0f,1,1,1);
			
			if(SkySnowGO){
				SkySnowGO.SetActive(true);
			}
			WallMaterial.SetTexture("_MainTex",Resources.Load("Walls/Urban") as Texture);
			FloorMaterial.SetTexture("_MainTex",Resources.Load("Floor/Urban Winter") as Texture);
		
		}


		int MyGameMode = ObscuredPrefs.GetInt("GameMode");
		int MyTargetScore = ObscuredPrefs.GetInt("TargetScoreStage");
		
		// Game mode 2 with a target score from 50 through 59 forces dust on at any location. For
		// example, a target of 55 turns it on, while 60 goes to the else branch.
		if(MyGameMode == 2 && MyTargetScore >= 50 && MyTargetScore < 60 ){
			DustGO.SetActive(true);
		}else{
			// Otherwise dust is destroyed, except at the Arab locations 1 and 9, whose branches
			// above turned it on.
			if(LocationInt != 1 && LocationInt != 9){
				// Destroy takes effect at the end of the frame and removes the object for the rest
				// of the scene, so it cannot be switched on again later.
				Destroy(DustGO);
			}
		}



	}
}
