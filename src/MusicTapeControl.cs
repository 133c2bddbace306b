/*
 * Reads numbered child transforms as music tapes, music points and control points, copies their
 * layout into and out of an ObstacleComponentNormalVO, and at run time checks the player against
 * them. Init resets indexes and materials, caches the player and registers block and combo entries
 * with the music UI. Init must run before Hit, because Hit and OnUpdate use the player it caches.
 * Hit starts tracking, and OnUpdate, driven from outside each frame, stretches the current tape
 * effect toward the player and checks the next music point and control point. A miss darkens
 * everything and stops tracking.
 */
using UnityEngine;
using System.Collections.Generic;
public class MusicTapeControl : MonoBehaviour {
	[HowinInspectorLabel("音乐带材质亮")]
	public Material tapeMaterial1;
	[HowinInspectorLabel("音乐带材质黑")]
	public Material tapeMaterial2;
	[HowinInspectorLabel("音乐点材质亮")]
	public Material musicPointMaterial1;
	[HowinInspectorLabel("音乐点材质黑")]
	public Material musicPointMaterial2;
	[HowinInspectorLabel("音乐点特效")]
	public string musicPointEffect;
	[HowinInspectorLabel("音乐带点特效")]
	public string tapePointEffect;
	private MusicTapeVO[] musicTapeList;
	private MusicPointVO[] musicPointList;
	private Transform[] musicControlList;
	private Transform player;
	private int tapeInd ;
	private int controlPointInd ;							// 控制点位置
	private int musicPointInd ;
	private Transform tapePointEffectTrans;
	private bool isUpdate = false;
	private GameRunMusic musicUI;
	/// <summary>
	/// Each list is built only once, and lookup stops at the first missing number, so children must
	/// be numbered without gaps from 1; at most 15 of each kind are read, and any list may be
	/// empty.
	/// </summary>
	void InitTrans(){
		if(musicTapeList == null){
			List<MusicTapeVO> list = new List<MusicTapeVO>();
			for(int i=1;i<16;i++){
				Transform t = transform.Find("音乐带"+i);
				if(t == null)break;
				list.Add(new MusicTapeVO(t));
			}
			musicTapeList = list.ToArray();
		}
		if(musicPointList == null){
			List<MusicPointVO> list = new List<MusicPointVO>();
			for(int i=1;i<16;i++){
				Transform t = transform.Find("音乐点"+i);
				if(t == null)break;
				list.Add(new MusicPointVO(t));
			}
			musicPointList = list.ToArray();
		}
		if(musicControlList == null){
			List<Transform> list = new List<Transform>();
			for(int i=1;i<16;i++){
				Transform t = transform.Find("控制点" + i);
				if(t == null)break;
				list.Add(t);
			}
			musicControlList = list.ToArray();
		}
	}
	/// <summary>
	/// Tapes are stored as (local x, local z, yaw in degrees, z scale), and points and control
	/// points as (local x, local z); y position is not saved.
	/// </summary>
	public void Serialized(ObstacleComponentNormalVO obstacleNormal) {
		InitTrans();
		obstacleNormal.musicTapeList = new Vector4[musicTapeList.Length];
		for(int i=0;i<musicTapeList.Length;i++){
			Transform t = musicTapeList[i].trans;
			Vector3 pos = t.localPosition;
			obstacleNormal.musicTapeList[i] = new Vector4(pos.x,pos.z,t.localRotation.eulerAngles.y,t.localScale.z);
		}
		obstacleNormal.musicPointList = new Vector2[musicPointList.Length];
		for(int i=0;i<musicPointList.Length;i++){
			Vector3 pos = musicPointList[i].trans.localPosition;
			obstacleNormal.musicPointList[i] = new Vector2(pos.x,pos.z);
		}
		obstacleNormal.musicControlPointList = new Vector2[musicControlList.Length]; 
		for(int i=0;i<musicControlList.Length;i++){
			Vector3 pos = musicControlList[i].localPosition;
			obstacleNormal.musicControlPointList[i] = new Vector2(pos.x, pos.z);
		}
	}
	
    /// <summary>
    /// Copies only as many entries as both the data and the scene have; a null list leaves those
    /// transforms as they are, and y position, other rotation axes and x/y scale keep their current
    /// values.
    /// </summary>
    public void Deserialize(ObstacleComponentNormalVO obstacleNormal) {
		InitTrans();
		if(obstacleNormal.musicTapeList != null){
			for(int i=0;i<musicTapeList.Length;i++){
				if(obstacleNormal.musicTapeList.Length <= i)break;
				Transform t = musicTapeList[i].trans;
				Vector4 data = obstacleNormal.musicTapeList[i];
				Vector3 pos = t.localPosition;
				pos.x = data.x;
				pos.z = data.y;
				t.localPosition = pos;
				Vector3 rot = t.localRotation.eulerAngles;
				rot.y = data.z;
				t.localRotation = Quaternion.Euler(rot);
				Vector3 scale = t.localScale;
				scale.z = data.w;
				t.localScale = scale;
			}
		}
		
		if(obstacleNormal.musicPointList != null){
			for(int i=0;i<musicPointList.Length;i++){
				if(obstacleNormal.musicPointList.Length <= i)break;
				Vector2 data = obstacleNormal.musicPointList[i];
				Transform t = musicPointList[i].trans;
				Vector3 pos = t.localPosition;
				pos.x = data.x;
				pos.z = data.y;
				musicPointList[i].trans.localPosition = pos;
			}
		}
		
		if(obstacleNormal.musicControlPointList != null){
			for(int i=0;i<musicControlList.Length;i++){
				if(obstacleNormal.musicControlPointList.Length <= i)break;
				Vector2 data = obstacleNormal.musicControlPointList[i];
				Transform t = musicControlList[i];
				Vector3 pos = t.localPosition;
				pos.x = data.x;
				pos.z = data.y;
				musicControlList[i].localPosition = pos;
			}
		}
	}
	
	/// <summary>
	/// Tapes get the bright material with their effects hidden; only the first music point is
	/// bright and the rest are dark.
	/// </summary>
	public void Init(){
		isUpdate = false;
		player = PlayerControl.Instance.trans ;
		tapeInd = 0 ;
		controlPointInd = 0;
		musicPointInd = 0;
		
		InitTrans();
		
		for(int i=0;i<musicTapeList.Length;i++){
			musicTapeList[i].renderer.sharedMaterial = tapeMaterial1;
			musicTapeList[i].effect.gameObject.SetActive(false);
		}
		
		for(int i=0;i<musicPointList.Length;i++){
			musicPointList[i].renderer.sharedMaterial = i==0?musicPointMaterial1:musicPointMaterial2;
		}
		AddMusicBlock();
		AddMusicCombo();
	}

    private void InitMusicUI()
    {
        if (musicUI == null)
        {
            // Outside the game musicUI stays null, so every later UI call is skipped; the lookup
            // is retried on each call until it succeeds.
            if(!GameHelper.isGame)return;
			musicUI = GameRunUI.Instance.musicUI;
        }

    }

    private void AddMusicBlock()
    {
        InitMusicUI();
        if (musicUI == null || !musicUI.IsReady())return;
        musicUI.AddBlock(true, musicPointList[0].trans.position, musicPointList[musicPointList.Length - 1].trans.position);
    }
    private List<int> comboPointList = new List<int>();
    private List<int> comboControlList = new List<int>();

    
    /// <summary>
    /// Merges music points and control points in order of world z and asks the UI for one combo
    /// tape id per entry, so comboPointList and comboControlList hold ids in z order and are later
    /// indexed by musicPointInd and controlPointInd.
    /// </summary>
    private void AddMusicCombo()
    {
        comboPointList.Clear();
        comboControlList.Clear();
        List<KeyValuePair<int, float>> temp = new List<KeyValuePair<int, float>>();
        for (int i = 0; i < musicPointList.Length; i++)
        {
            temp.Add(new KeyValuePair<int, float>(i, musicPointList[i].trans.position.z));
        }
        for (int i = 0; i < musicControlList.Length; i++)
        {
            // Control points get keys offset by 100 so they can be told apart from point indexes,
            // which stay below 16; e.g. points at z 0, 10, 20 and a control point at z 5 sort as
            // P0, C0, P1, P2.
            temp.Add(new KeyValuePair<int, float>(100+i, musicControlList[i].position.z));
        }
        temp.Sort(MusicComboComparer);
        for (int i = 0; i < temp.Count; i++)
        {
            if (temp[i].Key < 100 )
            {
                // Only the first music point in z order passes true; with no UI both lists stay
                // empty.
                if(musicUI != null)comboPointList.Add(musicUI.AddComboTape(comboPointList.Count==0));
            }
            else
            {
                if (musicUI != null) comboControlList.Add(musicUI.AddComboTape(false));
            }
        }
    }

    /// <summary>
    /// Orders ascending by z; equal z returns 0, and List.Sort does not keep the order of ties.
    /// </summary>
    private int MusicComboComparer(KeyValuePair<int,float> a, KeyValuePair<int,float>b)
    {
        if (a.Value > b.Value)
            return 1;
        else if (a.Value < b.Value)
            return -1;
        return 0;
    }

    private void HitMusicComboPoint()
    {
        if (musicUI == null || !musicUI.IsReady())return;
        musicUI.HitCoboTape(comboPointList[musicPointInd]);
    }
    private void HitMusicComboControl()
    {
        if (musicUI == null || !musicUI.IsReady())return;
        musicUI.HitCoboTape(comboControlList[controlPointInd]);
    }
	
	/// <summary>
	/// With musicPointInd still 0 this plays the first point's hit, then makes index 1 the next
	/// target; the tape-point effect gets duration -1 and stays until Hide or LoseMusic removes it.
	/// </summary>
	public void Hit(){
		isUpdate = true;
		HitMusicPoint();
		musicPointInd = 1;
		for(int i=0;i<musicTapeList.Length;i++){
			musicTapeList[i].renderer.sharedMaterial = tapeMaterial1;
		}
		for(int i=0;i<musicPointList.Length;i++){
			musicPointList[i].renderer.sharedMaterial = musicPointMaterial1;
		}
		EffectControl effect = EffectControl.Play(tapePointEffect, musicTapeList[0].start.position);
		if(effect != null){
			effect.duration = -1;
			tapePointEffectTrans = effect.transform;
		}

        if(musicUI)musicUI.ShowTapeEffect(true);
	}
	
	/// <summary>
	/// Stops tracking and removes the moving effect but leaves materials as they are.
	/// </summary>
	public void Hide(){
        isUpdate = false;
		if(tapePointEffectTrans != null){
			EffectControl.Hide(tapePointEffectTrans);
			tapePointEffectTrans = null;
		}
	}
	
	public void OnUpdate() {
		if(!isUpdate)return;
		Vector3 playerPos = player.position;
		if(musicPointInd < musicPointList.Length){
			// Tape musicPointInd-1 lies between the last point hit and the next one.
			MusicTapeVO tape = musicTapeList[musicPointInd -1];
            if(!tape.effect.gameObject.activeSelf)tape.effect.gameObject.SetActive(true);
			Vector3 p1 = tape.start.position;
			Vector3 p2 = tape.end.position;
			Vector3 s = tape.effect.localScale;
			// InverseLerp clamps to 0..1: tape start z 0, end z 10, player z 4 gives 0.4, and the
			// point effect is placed 40% along the tape with y set to 0.
			s.z = Mathf.InverseLerp(p1.z,p2.z,playerPos.z);

			tape.effect.localScale = s;
			if(tapePointEffectTrans != null){
				Vector3 p = Vector3.Lerp(p1,p2,s.z);
				p.y = 0;
				tapePointEffectTrans.position = p;
			}

			HitPointType type = GetHitType(playerPos,musicPointList[musicPointInd].trans.position);
			if(type == HitPointType.FAR){

			} else if(type == HitPointType.HIT){
				HitMusicPoint();
				musicPointInd ++;
				// Reaching the end skips this block from then on; control points are still
				// checked.
				if(musicPointInd == musicPointList.Length){
					// 听点 成功
					SuccessMusic();
				}
			} else {
				// 未命中
				LoseMusic();
			}
		}
		
		// Control points are checked on their own in the same frame, and a miss on either kind
		// calls LoseMusic; the rest of the frame still runs after it.
		if(controlPointInd < musicControlList.Length){
			HitPointType type = GetHitType(playerPos, musicControlList[controlPointInd].position);
			if(type == HitPointType.FAR){

			} else if (type == HitPointType.HIT) {
				HitMusicComboControl();
				controlPointInd++;
			} else {
				// 未命中
				LoseMusic();
			}
		}
	}
	/// <summary>
	/// FAR while the player is behind the point in z; on the first frame at or past it, HIT if x
	/// differs by under 1, else NEAR. E.g. point x 2: player x 2.6 hits, 3.2 misses.
	/// </summary>
	private HitPointType GetHitType(Vector3 playerPos,Vector3 pointPos){
		if(playerPos.z < pointPos.z){
			return HitPointType.FAR;
		} else if(Mathf.Abs(playerPos.x - pointPos.x) < 1) {
			return HitPointType.HIT;
		}
		return HitPointType.NEAR;
	}
	private void HitMusicPoint() {
		// Guards the final index, since Hit and OnUpdate can call this after the last point.
		if(!(musicPointInd < musicPointList.Length)) return;

		HitMusicComboPoint();
		EffectControl.Play(musicPointEffect,player);
	}
	
	/// <summary>
	/// Tracking stays off until Hit is called again.
	/// </summary>
	private void LoseMusic(){
		isUpdate = false;
		for(int i=0;i<musicTapeList.Length;i++){
			musicTapeList[i].renderer.sharedMaterial = tapeMaterial2;
			musicTapeList[i].effect.gameObject.SetActive(false);
		}
		for(int i=0;i<musicPointList.Length;i++){
			musicPointList[i].renderer.sharedMaterial = musicPointMaterial2;
		}
		if(tapePointEffectTrans != null) {
			EffectControl.Hide(tapePointEffectTrans);
			tapePointEffectTrans = null;
		}
        if(musicUI)musicUI.ShowTapeEffect(false);
	}
	
	/// <summary>
	/// isUpdate stays true here, so remaining control points keep being checked, and the tape-point
	/// effect stays until Hide.
	/// </summary>
	private void SuccessMusic(){
        if(musicUI)musicUI.ShowTapeEffect(false);
	}
}
