/*
 * Applies the car colour chosen through child toggles to a shared material. Awake collects one
 * Toggle per child, Start turns on the one at the saved colour index, and Update copies the
 * matching texture into the material's main and emission maps.
 */
using System.Collections.Generic;
using UnityEngine;
using DG.Tweening;
using UnityEngine.UI;

public class CarcolorToggle : MonoBehaviour
{
    private int _index;
    public Material CarMaterial;
    private List<Toggle> toggles = new List<Toggle>();
    public List<Texture> CarTextures = new List<Texture>();

	
	
	void Awake()
	{



        foreach (Transform item in transform)
        {
            // Child order sets toggle indices, which must line up with CarTextures and the saved
            // colour index.
            toggles.Add(item.gameObject.GetComponent<Toggle>());
        }
    }

	void Start ()
	{
        _index  = CurrentLocalData.instance.GetData(1).Color;

        Debug.LogError("选择车辆颜色下标：" + _index+ "------------------");
        for (int i = 0; i < toggles.Count; i++)
        {
            if (i == _index)
            {
                toggles[i].isOn = true;
            }
            else
            {
                toggles[i].isOn = false;
            }
        }

       
	}

	void Update ()
	{
        for (int i = 0; i < toggles.Count; i++)
        {
            if (toggles[i].isOn == true)
            {
                CarMaterial.mainTexture = CarTextures[i];
               
                CarMaterial.SetTexture("_EmissionMap", CarTextures[i]);
            }
        }


    }
}
