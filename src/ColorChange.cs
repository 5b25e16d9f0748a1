/*
 * Controls scene colors. It switches skybox and fog between a normal and a sci-fi look, and
 * recolors every block material either to Default or to a random entry of colosBG. RandomColor
 * draws from a pool of unused indices, so each color appears once before the pool refills. Start
 * builds that pool, so RandomColor must not run before Start.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ColorChange : MonoBehaviour {
	public static ColorChange instance;
     public Color[] colosBG;
    public Color Background;
    public Color Default;
    public Material skybox;
    public Material skyboxScifi;
    public Material[] blockMaterials;
    public Color FogColorNormal;
    public Color FogColorScifi;
      
    private int currentIndex;
    private List<int> currentListColor;

    protected void Awake(){
		instance = this;
	}

    void Start () {
        currentListColor = new List<int>();
        for (int i = 0; i < colosBG.Length; i++)
        {
            currentListColor.Add(i);
        }
    }
    public void ResetColorToDefault(){
        // -1 marks that no palette color is currently applied.
        currentIndex = -1;
        skybox.SetColor("_Tint", Color.white);
        RenderSettings.skybox = skybox;
        RenderSettings.fogColor = FogColorNormal;
        for(int i =0; i < blockMaterials.Length;i++){
            blockMaterials[i].SetColor("_Color", Default);
        }
    }

    public void SetColorScifi(){
        RenderSettings.skybox = skyboxScifi;
        RenderSettings.fogColor = FogColorScifi;
    }

    public void RandomColor(){
        Debug.Log("random color");
        int r = Random.Range(0, currentListColor.Count);
        currentIndex = currentListColor[r];
        for (int i = 0; i < blockMaterials.Length; i++)
        {
            blockMaterials[i].SetColor("_Color", colosBG[currentIndex]);
        }
        // Remove deletes by value, and the pool holds unique indices, so only the drawn one goes.
        // Example: with three colors, drawing 1 leaves {0, 2}.
        currentListColor.Remove(currentIndex);
        if (currentListColor.Count == 0)
        {
            for (int i = 0; i < colosBG.Length; i++)
            {
                currentListColor.Add(i);
            }
        }
        
        
    }
}
