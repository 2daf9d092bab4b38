/*
 * Keeps one car body's material in the stored color: Start and every Update read record 1 from
 * CurrentLocalData and, when its Index equals this component's Index, set the main and emission
 * textures to CartextureList[Color].
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckCarColor : MonoBehaviour
{
    public int Index;
    public Material CarMaterial;
    public List<Texture> CartextureList = new List<Texture>();
    private CurrentCarInfo _reallyCarInfo;
    // Start is called before the first frame update
    void Start()
    {
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        if (Index == _reallyCarInfo.Index)
        {
            CarMaterial.mainTexture = CartextureList[_reallyCarInfo.Color];
            CarMaterial.SetTexture("_EmissionMap", CartextureList[_reallyCarInfo.Color]);
        }
    }

    // Update is called once per frame
    void Update()
    {
        // Reading again every frame lets a color chosen later show at once; Color must be a valid
        // index into CartextureList.
        _reallyCarInfo = CurrentLocalData.instance.GetData(1);
        if (Index == _reallyCarInfo.Index)
        {
            CarMaterial.mainTexture = CartextureList[_reallyCarInfo.Color];
            CarMaterial.SetTexture("_EmissionMap", CartextureList[_reallyCarInfo.Color]);
        }
    }
}
