/*
 * Puts a one-second cooldown on a group of toggles and shows the image paired with each toggle
 * that is on. Start turns on the toggle at the saved index. Update locks all toggles for a second;
 * after that, only the chosen toggle stays locked.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class CarbodyToggleCD : MonoBehaviour
{
    private float timer;
    private Toggle toggle;
    private int _index;

    public List<Image> images = new List<Image>();
	public List<Toggle> toggles = new List<Toggle>();
	

	void Awake()


	{

    }

	void Start ()
	{

        _index = CurrentLocalData.instance.GetData(1).Index;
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
    void CheckImage()
    {
        for (int i = 0; i < images.Count; i++)
        {
            // images and toggles are paired by index, so toggles needs at least as many entries as
            // images.
            if (toggles[i].isOn == true)
            {
                images[i].gameObject.SetActive(true);
            }
            else
            {
                images[i].gameObject.SetActive(false);
            }
        }
    }
    void Update ()
	{ 

		 CheckImage();
		 timer += Time.deltaTime;
		 if (timer < 1)
		  {
			foreach (Toggle t in toggles)
			{
				if (t.isOn)
				{
					// Remembers the toggle that is on during the cooldown, so it stays locked once
					// the others unlock.
					toggle = t;
				}
				t.interactable = false;
			}
		  }
		else
		  {
			foreach (Toggle tog in toggles)
			{
				if (tog == toggle)
				{
					tog.interactable = false;
				}
				else
				{
					tog.interactable = true;
				}
			}
				
			
			foreach (Toggle tog in toggles)
			{ 
				
				if (tog.isOn && tog != toggle)
		 		  {					
					  // Picking a different toggle restarts the cooldown, and the next frame
					  // records the new choice.
					  timer = 0;
				  }
			}

		 }
	}
	
}
