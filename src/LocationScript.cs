/*
 * Sets up the stadium look once, when the scene wakes. It reads the saved location design, game
 * mode and target-score stage from protected prefs and picks a location number. It then points the
 * wall, floor and goalkeeper materials at textures loaded from Resources by path. Locations 0 to 3
 * switch on the normal sky, and 8 to 11 switch on the snow sky and tint two lights. Game mode 2 at
 * stages 70 to 89 forces location 8 over the saved choice. The textures are set on the materials
 * themselves, so every renderer that shares one of them shows the change.
 */
using UnityEngine;
using CodeStage.AntiCheat.ObscuredTypes;

public class LocationScript : MonoBehaviour
{

    /// <summary>
    /// Awake overwrites this with the saved LocationDesign value, so a value set in the inspector
    /// has no effect. Outside the forced branch, any number other than 0-3 or 8-11 leaves every
    /// material and sky as it was.
    /// </summary>
    public int LocationInt;

    /// <summary>
    /// Every location branch writes to all three, so all three must be assigned.
    /// </summary>
    public Material WallMaterial, FloorMaterial,GoalKeeperMaterial;

    /// <summary>
    /// The sky objects are only ever switched on here, and each activation is skipped when its
    /// field is unassigned.
    /// </summary>
    public GameObject SkySnowGO;

    public GameObject SkyNormalGO;


    /// <summary>
    /// Only the winter branches use these, and each one fetches a Light component from them, so
    /// both need a Light whenever a winter location is chosen.
    /// </summary>
    public GameObject SnowLight1;
    public GameObject SnowLight2;

    void Awake()
    {
        LocationInt = ObscuredPrefs.GetInt("LocationDesign");
        // GameMode 2 is the only mode tested here; LoadMultiPlayerLevel saves 100 under this key,
        // which never takes the forced branch.
        int GameModeInt = ObscuredPrefs.GetInt("GameMode");

        int TargetScoreStage = ObscuredPrefs.GetInt("TargetScoreStage");


        // Stages 70 through 89 in mode 2 get the winter grass look whatever design was saved. For
        // example, stage 75 in mode 2 gives 8, while stage 90, or mode 1, falls through to the
        // saved design.
        if (TargetScoreStage >= 70 && TargetScoreStage<90 && GameModeInt == 2)
        {

            LocationInt = 8;


         

            if (LocationInt == 8)
            {
                // The 0-255 channel values are divided by 255 to give Unity's 0-1 range. Here
                // 184/255 ≈ 0.72 red, 231/255 ≈ 0.91 green and full blue make a cool tint, and the
                // second light gets 223/255 ≈ 0.87 red with full green and blue.
                SnowLight1.GetComponent<Light>().color = new Color(184f / 255, 231f / 255, 1f, 1f);
                SnowLight2.GetComponent<Light>().color = new Color(223f / 255, 1f, 1f, 1f);


                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                // Winter locations reuse the normal wall texture and normal map; only the floor
                // and the keeper skin have winter versions.
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Grass") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Grass_normal") as Texture);

                // Resources.Load returns null when no asset exists at the path, and the as-cast
                // then hands null to SetTexture.
                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Grass Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }
        


        }

        else
        {


            // Each value has its own if rather than else-if, but the numbers exclude each other,
            // so at most one block runs.
            if (LocationInt == 0)
            {

                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }

                // Each normal location takes the wall colour and normal map from a matching pair
                // under Walls and the floor from Floor, and all four use the same keeper skin.
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Grass") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Grass_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Grass") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);
            }

            if (LocationInt == 1)
            {

                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Arab") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Arab_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Arab") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);
            }

            if (LocationInt == 2)
            {

                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Industrial") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Industrial_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Industrial") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);
            }

            if (LocationInt == 3)
            {

                if (SkyNormalGO)
                {
                    SkyNormalGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Urban") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Urban_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Urban") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer") as Texture);
            }

            /*
             * 
             * 
             * 
             * 
             * 
             * WINTER
             * 
             * 
             * 
             * 
             * 
             * 
             * 
             * 
             * */
            if (LocationInt == 8)
            {
                // This is the same setup as the forced branch above, reached here when 8 itself
                // was saved as the design.
                SnowLight1.GetComponent<Light>().color = new Color(184f / 255, 231f / 255, 1f, 1f);
                SnowLight2.GetComponent<Light>().color = new Color(223f / 255, 1f, 1f, 1f);


                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Grass") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Grass_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Grass Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }


            // Locations 9 to 11 mirror 1 to 3: the same wall textures, a winter floor variant and
            // the winter keeper skin, plus the snow sky and tinted lights.
            if (LocationInt == 9)
            {
                SnowLight1.GetComponent<Light>().color = new Color(184f / 255, 231f / 255, 1f, 1f);
                SnowLight2.GetComponent<Light>().color = new Color(223f / 255, 1f, 1f, 1f);


                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Arab") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Arab_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Arab Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }

            if (LocationInt == 10)
            {
                SnowLight1.GetComponent<Light>().color = new Color(184f / 255, 231f / 255, 1f, 1f);
                SnowLight2.GetComponent<Light>().color = new Color(223f / 255, 1f, 1f, 1f);


                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }

                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Industrial") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Industrial_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Industrial Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }

            if (LocationInt == 11)
            {
                SnowLight1.GetComponent<Light>().color = new Color(184f / 255, 231f / 255, 1f, 1f);
                SnowLight2.GetComponent<Light>().color = new Color(223f / 255, 1f, 1f, 1f);

                if (SkySnowGO)
                {
                    SkySnowGO.SetActive(true);
                }
                
                WallMaterial.SetTexture("_MainTex", Resources.Load("Walls/Urban") as Texture);
                WallMaterial.SetTexture("_BumpMap", Resources.Load("Walls/Urban_normal") as Texture);

                FloorMaterial.SetTexture("_MainTex", Resources.Load("Floor/Urban Winter") as Texture);

                GoalKeeperMaterial.SetTexture("_MainTex", Resources.Load("Skins/Skin Neuer Winter") as Texture);
            }

       
        }



    }
}
