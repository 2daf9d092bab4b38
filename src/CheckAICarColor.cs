/*
 * At Start, reads the body and color indices from AICarControl. Only if the body matches
 * _AICarbodyIndex does it set both the material's main texture and its _EmissionMap from
 * _AICarTexture at that color index.
 */
using System.Collections.Generic;
using UnityEngine;

public class CheckAICarColor : MonoBehaviour
{
    public int _AICarbodyIndex;
    public Material _AICarMaterial;
    public List<Texture> _AICarTexture = new List<Texture>();
    private int _carbodyIndex;
    private int _colorIndex;
    void Start()
    {
        _carbodyIndex = AICarControl.instance._GetcarbodyIndex();
        _colorIndex = AICarControl.instance._GetcolorIndex();
        if (_carbodyIndex == _AICarbodyIndex)
        {
            _AICarMaterial.mainTexture = _AICarTexture[_colorIndex];
            _AICarMaterial.SetTexture("_EmissionMap", _AICarTexture[_colorIndex]);
        }
    }

    void Update()
    {
    }
}
