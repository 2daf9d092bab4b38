/*
 * Swaps the scene's look in timed stages during play. Awake caches the skybox, the fog color and
 * the main texture of eight shared materials. Update counts play time and, between 15 and 60
 * seconds, applies one of three texture sets together with its matching skybox and fog color.
 * OnDisable puts every cached value back.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChangeSceneColor : MonoBehaviour
{
    public Material GuanzhongtaiMaterial;
    public Material FangziMaterial02;
    public Material FangziMaterial03;
    public Material FangziMaterial04;
    public Material RoadMaterial;
    public Material ShanMaterial;
    public Material PlaneMaterial;
    public Material TuoweiMaterial;
    /// <summary>
    /// FogcolorList, SkyBox and TuoweiTexture are read at indices 0 to 2, one per stage, so each
    /// needs at least three entries.
    /// </summary>
    public List<Color> FogcolorList = new List<Color>();
    /// <summary>
    /// LvseTexture, ZihongTexture and ZiseTexture are each read at indices 0 to 6 in one shared
    /// order: Fangzi 02, 03, 04, Plane, Guanzhongtai, Road, Shan.
    /// </summary>
    public List<Texture> LvseTexture;
    public List<Texture> ZihongTexture;
    public List<Texture> ZiseTexture;
    public List<Texture> TuoweiTexture;
    public List<Material> SkyBox;

    private Texture guanzhongtai;
    private Texture tuowei;
    private Texture fangzi02;
    private Texture fangzi03;
    private Texture fangzi04;
    private Texture road;
    private Texture shan;
    private Texture plane;
    private Texture rotate;

    private Material skyboxMaterial;
    private Color fogColor;

    private float timer;

    /// <summary>
    /// The cache is taken in Awake, before Update can overwrite anything, because the materials are
    /// shared assets and their first textures would otherwise be gone when OnDisable restores them.
    /// </summary>
    private void Awake()
    {
        skyboxMaterial = RenderSettings.skybox;
        fogColor = RenderSettings.fogColor;
        guanzhongtai = GuanzhongtaiMaterial.mainTexture;
        fangzi02 = FangziMaterial02.mainTexture;
        fangzi03 = FangziMaterial03.mainTexture;
        fangzi04 = FangziMaterial04.mainTexture;
        road = RoadMaterial.mainTexture;
        shan = ShanMaterial.mainTexture;
        plane = PlaneMaterial.mainTexture;
        tuowei = TuoweiMaterial.mainTexture;
    }
    // Start is called before the first frame update
    void Start()
    {

    }

    // Update is called once per frame
    void Update()
    {
        // Frames where IsGame is false do not add to the timer, so they do not advance the stages.
        if (!GameManager.instance.IsGame)
        {
            return;
        }
        timer += Time.deltaTime;
        // Stages are half-open 15-second windows; for example, timer 31.2 falls in [30, 45) and
        // applies the second set. Below 15 nothing is changed, and at 60 or more no branch runs,
        // so the third set stays, because the timer is not reset here. The chosen set is
        // reassigned on every frame of its window.
        if (timer >= 15 && timer < 30)
        {
            FangziMaterial02.mainTexture = LvseTexture[0];
            FangziMaterial03.mainTexture = LvseTexture[1];
            FangziMaterial04.mainTexture = LvseTexture[2];
            PlaneMaterial.mainTexture = LvseTexture[3];
            GuanzhongtaiMaterial.mainTexture = LvseTexture[4];
            RoadMaterial.mainTexture = LvseTexture[5];
            ShanMaterial.mainTexture = LvseTexture[6];
            RenderSettings.skybox = SkyBox[0];
            RenderSettings.fogColor = FogcolorList[0];
            TuoweiMaterial.mainTexture = TuoweiTexture[0];
        }
        else if (timer >= 30 && timer < 45)
        {
            FangziMaterial02.mainTexture = ZihongTexture[0];
            FangziMaterial03.mainTexture = ZihongTexture[1];
            FangziMaterial04.mainTexture = ZihongTexture[2];
            PlaneMaterial.mainTexture = ZihongTexture[3];
            GuanzhongtaiMaterial.mainTexture = ZihongTexture[4];
            RoadMaterial.mainTexture = ZihongTexture[5];
            ShanMaterial.mainTexture = ZihongTexture[6];
            RenderSettings.skybox = SkyBox[1];
            RenderSettings.fogColor = FogcolorList[1];
            TuoweiMaterial.mainTexture = TuoweiTexture[1];
        }
        else if (timer >= 45 && timer < 60)
        {
            FangziMaterial02.mainTexture = ZiseTexture[0];
            FangziMaterial03.mainTexture = ZiseTexture[1];
            FangziMaterial04.mainTexture = ZiseTexture[2];
            PlaneMaterial.mainTexture = ZiseTexture[3];
            GuanzhongtaiMaterial.mainTexture = ZiseTexture[4];
            RoadMaterial.mainTexture = ZiseTexture[5];
            ShanMaterial.mainTexture = ZiseTexture[6];
            RenderSettings.skybox = SkyBox[2];
            RenderSettings.fogColor = FogcolorList[2];
            TuoweiMaterial.mainTexture = TuoweiTexture[2];
        }
    }

    /// <summary>
    /// Restoring here keeps the shared materials and render settings from carrying the last stage's
    /// look beyond this component.
    /// </summary>
    private void OnDisable()
    {
        GuanzhongtaiMaterial.mainTexture = guanzhongtai;
        FangziMaterial02.mainTexture = fangzi02;
        FangziMaterial03.mainTexture = fangzi03;
        FangziMaterial04.mainTexture = fangzi04;
        RoadMaterial.mainTexture = road;
        ShanMaterial.mainTexture = shan;
        PlaneMaterial.mainTexture = plane;
        RenderSettings.skybox = skyboxMaterial;
        RenderSettings.fogColor = fogColor;
        TuoweiMaterial.mainTexture = tuowei;
    }
}
