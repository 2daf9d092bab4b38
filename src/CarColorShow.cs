using System.Collections.Generic;
using UnityEngine;

public class CarColorShow : MonoBehaviour {
    public List<GameObject> ColorButtons;
    private int _isHave;

	// Use this for initialization
	void Start () {
		
        // Reads only the first IsHave entry of record 0.
        _isHave= LocalData.instance.GetData(0).IsHave[0];
        

	}
	
	// Update is called once per frame
	void Update () {
		
	}
}
