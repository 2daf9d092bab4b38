/*
 * Makes two materials pulse by moving the alpha of one shared color up and down by 0.01 per frame
 * between 0.5 and 1, writing the color to both materials every frame.
 */
using UnityEngine;

public class Lighting : MonoBehaviour {
    public Color color;
    public Material materialQiandeng;
    public Material materialWeideng;

    /// <summary>
    /// Only one of add and reduce is true at a time, which selects the direction of the fade.
    /// </summary>
    private bool add;
    private bool reduce;

	// Use this for initialization
	void Start ()
    {
        add = true;
        reduce = false;
    }
	
	// Update is called once per frame
	void Update ()
    {
        if (add)
        {
            Add();
        }
        if (reduce)
        {
            Reduce();
        }

        // The color is written every frame, even when the alpha has not changed.
        materialQiandeng.color = color;
        materialWeideng.color = color;
    }

    void Add()
    {
        // Starting at 0.5, about 50 frames reach 1, and 50 more bring it back to 0.5.
        color.a += 0.01f;
        if (color.a >= 1)
        {
            add = false;
            reduce = true;
        }
    }

    void Reduce()
    {
        color.a -= 0.01f;
        if (color.a <= 0.5f)
        {
            add = true;
            reduce = false;
        }
    }
}
