/*
 * Shows a looping skill demo for a player or pet item while a video object is active. Show creates
 * the scene from Resources once and reuses it. ShowModel tears down any previous demo, loads the
 * model and its PreviewSkill, and starts two coroutines. One hides everything when the video
 * object becomes inactive. The other repeats idle pose, wait, camera animation, role animation,
 * skill run and a pause. Objects the skill reports through AddPickup are destroyed before each run
 * and on teardown.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class PreviewSkillScene : MonoBehaviour
{
    /// <summary>
    /// Assigned only by Show.
    /// </summary>
    public static PreviewSkillScene instance;
    const string c_layer = "Preview";
    public Camera m_camera;
    public Animation cameraAnim;
    /// <summary>
    /// Indexed by playerId*2 + weaponId-1 in OnSkillUpdate, so each role has two consecutive
    /// entries.
    /// </summary>
    public string[] roleCameraAnimNames;
    /// <summary>
    /// Indexed by petId.
    /// </summary>
    public string[] petCameraAnimNames;
    /// <summary>
    /// Pause after each skill run; the wait before a run comes from the PreviewSkill's own
    /// waitTime.
    /// </summary>
    public float waitTime;
    List<GameObject> pickupList = new List<GameObject>();

    GameObject m_objVideo;

    GameObject model;
    UDataType curDataType;
    PlayerModelController playerModelController;
    PetModelController petModelController;
    AnimatorControl aniControl;
    PreviewSkill curPreviewSkill;
    int playerId;
    int weaponId;
    int petId;
    /// <summary>
    /// Extra scale applied to pet models only.
    /// </summary>
    public float petScale = 1f;
    public static void Show(GameObject objVideo, int itemID)
    {
        if (instance == null)
        {
            // The prefab is loaded only on the first call; later calls reuse the same instance.
            instance = Instantiate(Resources.Load<PreviewSkillScene>("Preview/PreviewSkillScene"));
        }
        if (instance != null)
        {
            instance.ShowModel(objVideo, itemID);
        }
    }

    public void ShowModel(GameObject objVideo, int itemID)
    {
        gameObject.SetActive(true);
        m_objVideo = objVideo;
        // Both coroutines are stopped before DestroyModel, so the old loop cannot keep driving the
        // model being destroyed.
        StopAllCoroutines();
        StartCoroutine("CheckRendererActive");

        DestroyModel();

        // Only the PLAYER and PET item types load a model here.
        curDataType = DataManager.getTypeByID(itemID);
        switch (curDataType)
        {
            case UDataType.PLAYER:
                ShowPlayerModel(itemID);
                break;
            case UDataType.PET:
                ShowPetModel(itemID);
                break;
        }
        // Parented and reset so the model sits at this object's origin and faces its forward
        // direction.
        model.transform.parent = transform;
        model.transform.localPosition = Vector3.zero;
        model.transform.localRotation = Quaternion.identity;

        if (curDataType == UDataType.PET)
        {
            model.transform.localScale *= petScale;
        }

        model.SetActive(true);

        curPreviewSkill.transform.parent = transform;
        // The skill starts startDistance in front of the model.
        curPreviewSkill.transform.position = model.transform.position + model.transform.forward * curPreviewSkill.startDistance;
        StartCoroutine("OnSkillUpdate");
    }

    void ShowPlayerModel(int itemID)
    {
        GameModelHelper modelHelper = GameModelHelper.getGameModelHelperByItemIDStart(ItemIDCustom.Player_Start);
        if (modelHelper == null) return;

        ModelInfoItem modelInfo = modelHelper.loadModle(itemID);
        if (modelInfo.modelObj == null) return;

        model = modelInfo.modelObj;
        playerModelController = model.GetComponent<PlayerModelController>();
        // For example, itemID Player_Start+2 with weapon 1 gives playerId 2 and the prefab
        // PreviewSkill3_1.
        playerId = itemID - (int)ItemIDCustom.Player_Start;
        // The weapon shown is the one stored in game data, not one taken from the item ID.
        weaponId = UGameDataManager.getVali(GameData.Weapon_Id);
        playerModelController.InitFromUI(playerId);
        playerModelController.PutOnEquipInGame(weaponId);
        aniControl = playerModelController.aniControl;

        GameObject skillObj = Instantiate(Resources.Load<GameObject>("PreviewSkill/PreviewSkill" + (playerId + 1) + "_" + weaponId));
        // Kept inactive until ShowSkill starts it.
        skillObj.SetActive(false);
        curPreviewSkill = skillObj.GetComponent<PreviewSkill>();
    }

    void ShowPetModel(int itemID)
    {
        GameModelHelper modelHelper = GameModelHelper.getGameModelHelperByItemIDStart(ItemIDCustom.Pet_Start);
        if (modelHelper == null) return;

        ModelInfoItem modelInfo = modelHelper.loadModle(itemID, false, "pet");
        if (modelInfo.modelObj == null) return;

        model = modelInfo.modelObj;
        petModelController = model.GetComponent<PetModelController>();
        // Pet item IDs come in groups of three levels: offset 7 from Pet_Start gives petId 2,
        // level 1 and the prefab petPreviewSkill3.
        petId = (itemID - (int)ItemIDCustom.Pet_Start) / 3;
        petModelController.petLevel = (itemID - (int)ItemIDCustom.Pet_Start) % 3;
        petModelController.InitFromUI(petId);
        aniControl = petModelController.aniControl;

        GameObject skillObj = Instantiate(Resources.Load<GameObject>("PreviewSkill/petPreviewSkill" + (petId + 1)));
        skillObj.SetActive(false);
        curPreviewSkill = skillObj.GetComponent<PreviewSkill>();
        curPreviewSkill.transform.parent = transform;
        curPreviewSkill.transform.position = model.transform.position + model.transform.forward * curPreviewSkill.startDistance;
    }

    IEnumerator CheckRendererActive()
    {
        // Polls once per frame; yielding an int waits a single frame.
        while (m_objVideo.activeInHierarchy)
        {
            yield return 1;
        }

        DestroyModel();
        gameObject.SetActive(false);
    }

    IEnumerator OnSkillUpdate()
    {
        while (true)
        {
            if (curDataType == UDataType.PLAYER)
            {
                playerModelController.PlayWeaponStand(weaponId);
            }
            else if (curDataType == UDataType.PET)
            {
                if (!string.IsNullOrEmpty(curPreviewSkill.defaultAnimatorName))
                {
                    aniControl.Play(curPreviewSkill.defaultAnimatorName);
                }
            }
            // Wait taken from the skill prefab before each demo.
            yield return new WaitForSeconds(curPreviewSkill.waitTime);

            DestroyPickups();

            if (curDataType == UDataType.PLAYER)
            {
                // For example, playerId 1 with weapon 2 gives index 3; a missing or empty name
                // skips the camera animation.
                int index = playerId * 2 + (weaponId - 1);
                if (index < roleCameraAnimNames.Length &&
                    !string.IsNullOrEmpty(roleCameraAnimNames[index]))
                {
                    cameraAnim.Stop();
                    cameraAnim.Play(roleCameraAnimNames[index]);
                }
            }
            else if (curDataType == UDataType.PET)
            {
                if (petId < petCameraAnimNames.Length &&
                    !string.IsNullOrEmpty(petCameraAnimNames[petId]))
                {
                    cameraAnim.Stop();
                    cameraAnim.Play(petCameraAnimNames[petId]);
                }
            }

            if (curDataType == UDataType.PLAYER)
            {
                aniControl.playSelectRoleAni(weaponId);
                // Waits until the animator enters a state tagged WeaponSelect, plays the weapon
                // effect, then waits until the animator leaves that state.
                while (!aniControl.animator.GetCurrentAnimatorStateInfo(0).IsTag("WeaponSelect"))
                {
                    yield return 1;
                }
                playerModelController.PlayWeaponEffectInGame(weaponId);
                while (aniControl.animator.GetCurrentAnimatorStateInfo(0).IsTag("WeaponSelect"))
                {
                    yield return 1;
                }
            }
            else if(curDataType == UDataType.PET)
            {
                if (!string.IsNullOrEmpty(curPreviewSkill.roleAnimatorName))
                {
                    aniControl.Play(curPreviewSkill.roleAnimatorName);
                    // Waits until the pet's animator is really in the requested state, then for as
                    // long as it stays in a state tagged PreviewSkill.
                    while (!aniControl.animator.GetCurrentAnimatorStateInfo(0).IsName(curPreviewSkill.roleAnimatorName))
                    {
                        yield return 1;
                    }

                    while (aniControl.animator.GetCurrentAnimatorStateInfo(0).IsTag("PreviewSkill"))
                    {
                        yield return 1;
                    }
                }
            }

            ShowSkill();

            // The skill runs until its OnUpdate returns true.
            while (!curPreviewSkill.OnUpdate())
            {
                yield return 1;
            }
            
            curPreviewSkill.gameObject.SetActive(false);

            yield return new WaitForSeconds(waitTime);
        }
    }
    void ShowSkill()
    {
        curPreviewSkill.gameObject.SetActive(true);
        // AddPickup is passed so that objects the skill spawns end up in pickupList.
        curPreviewSkill.OnStart(model.transform, AddPickup);
    }

    void AddPickup(GameObject obj)
    {
        pickupList.Add(obj);
    }

    void DestroyModel()
    {
        DestroyPickups();

        // Unity's bool test is false for a destroyed object, so a skill already destroyed by an
        // earlier call is skipped.
        if (curPreviewSkill)
        {
            Destroy(curPreviewSkill.gameObject);
        }

        if (model)
        {
            Destroy(model);
            model = null;
        }
    }

    void DestroyPickups()
    {
        while (pickupList.Count > 0)
        {
            Destroy(pickupList[0]);
            pickupList.RemoveAt(0);
        }
    }
}
