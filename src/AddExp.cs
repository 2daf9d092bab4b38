using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Holds the experience bar and level texts; it has no behaviour yet.
/// </summary>
public class AddExp : MonoBehaviour
{
    public Slider Exp;
    public Text Level;
    public Text ExpToLevelup;

    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
