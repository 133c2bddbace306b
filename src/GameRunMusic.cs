using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// The rhythm HUD (GameRunUI.musicUI): once the music road is open it is ready and takes the blocks of the track bar
/// (a music tape from its first to its last point, a music-node pickup as a point) and the combo tapes and pickups;
/// each combo hit once counts toward the combo shown, and the tape effect shows while the player follows a tape.
/// </summary>
public class GameRunMusic : MonoBehaviour
{
    public Text comboText;
    public GameObject tapeEffect;
    public Animation addScoreAnim;

    /// <summary>The track bar's blocks: x 1 for a tape (0 a point), y and z the world z of its start and end.</summary>
    public List<Vector3> blocks = new List<Vector3>();
    /// <summary>One entry per combo tape or pickup: hit yet.</summary>
    public List<bool> comboHits = new List<bool>();
    List<bool> comboFirsts = new List<bool>();
    public int combo;
    bool isReady;

    /// <summary>Shows the HUD empty for a new music stretch (GameRunUI.ReadyMusicUI).</summary>
    public void Ready()
    {
        gameObject.SetActive(true);
        blocks.Clear();
        comboHits.Clear();
        comboFirsts.Clear();
        combo = 0;
        ShowCombo();
        isReady = true;
    }

    public bool IsReady()
    {
        return isReady;
    }

    public void AddBlock(bool isTape, Vector3 start, Vector3 end)
    {
        blocks.Add(new Vector3(isTape ? 1 : 0, start.z, end.z));
    }

    /// <summary>isFirst: the tape's first point, where its combo starts again.</summary>
    public int AddComboTape(bool isFirst)
    {
        comboHits.Add(false);
        comboFirsts.Add(isFirst);
        return comboHits.Count - 1;
    }

    public void HitCoboTape(int id)
    {
        if (comboFirsts[id]) combo = 0;
        HitCombo(id);
    }

    public void ShowTapeEffect(bool isShow)
    {
        if (tapeEffect) tapeEffect.SetActive(isShow);
    }

    public int AddComboPickup()
    {
        return AddComboTape(false);
    }

    public void HitCoboPoint(int id)
    {
        HitCombo(id);
    }

    public void ShowAddScoreAnim()
    {
        if (addScoreAnim) addScoreAnim.Play();
    }

    void HitCombo(int id)
    {
        if (comboHits[id]) return;
        comboHits[id] = true;
        combo++;
        ShowCombo();
    }

    void ShowCombo()
    {
        if (comboText) comboText.text = combo.ToString();
    }
}
