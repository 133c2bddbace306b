/*
 * Checks the UI pieces on their own prefabs or on bare objects: the confirm dialog's one- and
 * two-button layouts and callbacks, the star row, the reward cell's init overloads, the UI pool's
 * parking of objects, the pay-UI switches under the master switch, the store entry's confirm icon,
 * and loading sprites by name. Open resets the environment, instantiates a view prefab from
 * Resources and steps one frame, so the view's startup code has run before the first check. The
 * tests that build objects by hand reset the environment themselves.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// 002/003: the confirm dialog, star row and reward cell on their views, the UI pool, the pay-UI switches,
// the store entry and sprites by name.
public class Part002Tests
{
    /// <summary>
    /// One step of 0.02 s lets the new object's startup code run before the component is returned.
    /// </summary>
    static T Open<T>(string view) where T : Component
    {
        TestEnv.Fresh();
        GameObject go = (GameObject)Object.Instantiate(Resources.Load<GameObject>(view));
        Host.Step(0.02f);
        return go.GetComponent<T>();
    }

    [Fact]
    public void ConfirmDialogFillsOneOrTwoButtonsAndCallsBack()
    {
        UIUniversalView view = Open<UIUniversalView>(UIUniversalView.c_name);
        // The two button positions from the prefab are kept so both layouts can be compared with
        // them.
        Vector3 ok = view.m_buttonOK.transform.localPosition, cancel = view.m_buttonCancel.transform.localPosition;
        var answers = new List<bool>();
        // An empty title falls back to the default title, and an empty cancel text selects the
        // one-button layout, with OK moved to the midpoint between where OK and Cancel were.
        UIUniversalView.Show("", "info", "", "好", "", answers.Add);
        Assert.Equal("提 示", view.m_labelTitle.text);
        Assert.Equal("info", view.m_labelInfo.text);
        Assert.True(view.m_labelInfo.transform.parent.gameObject.activeSelf);
        Assert.False(view.m_labelInfoItem.transform.parent.gameObject.activeSelf);
        Assert.True(view.m_listOne.TrueForAll(o => o.activeSelf) && view.m_listTwo.TrueForAll(o => !o.activeSelf));
        Assert.Equal((ok + cancel) / 2f, view.m_buttonOK.transform.localPosition);

        // Giving an item icon switches the text to the item label. A cancel text brings back two
        // buttons at their prefab positions, with the finger shown on OK only.
        UIUniversalView.Show("标题", "with item", "icon_gem", "好", "取消", answers.Add, true, false, -1, "other");
        Assert.Equal("标题", view.m_labelTitle.text);
        Assert.Equal("with item", view.m_labelInfoItem.text);
        Assert.Equal("icon_gem", view.m_spriteItem.sprite.name);
        Assert.Equal("取消", view.m_labelCancel.text);
        Assert.Equal("other", view.m_textInfoOther.text);
        Assert.True(view.m_labelInfoItem.transform.parent.gameObject.activeSelf);
        Assert.False(view.m_labelInfo.transform.parent.gameObject.activeSelf);
        Assert.True(view.m_objectFingerOK.activeSelf && !view.m_objectFingerCancel.activeSelf);
        Assert.True(view.m_listTwo.TrueForAll(o => o.activeSelf) && view.m_listOne.TrueForAll(o => !o.activeSelf));
        Assert.Equal(ok, view.m_buttonOK.transform.localPosition);
        Assert.Equal(cancel, view.m_buttonCancel.transform.localPosition);

        // Each button calls back once: OK answers true and closing answers false, so the two
        // dialogs record exactly [true, false].
        view.OnClickOK();
        view.OnClose();
        Assert.Equal(new[] { true, false }, answers);
    }

    [Fact]
    public void StarRowShowsFullOtherAndEmpty()
    {
        UILevelStar row = Open<UILevelStar>("UILevelStar");
        // init(1, 2) gives one full, one other and one empty slot, checked against the row's three
        // sprites in order.
        row.init(1, 2);
        Sprite[] want = { row.m_stringBlood, row.m_stringOther, row.m_stringEmpty };
        for (int i = 0; i < want.Length; i++) Assert.Same(want[i], row.m_listBlood[i].sprite);
        // Three slots, as a level has three stars.
        Assert.Equal(3, row.GetBloodCount());
        // A count above the three slots fills every slot, and the number reported equals the slot
        // count.
        row.init(9);
        Assert.Equal(row.GetBloodCount(), row.GetBloodNumber());
        Assert.True(row.m_listBlood.TrueForAll(img => img.sprite == row.m_stringBlood));
    }

    [Fact]
    public void RewardCellEveryOverloadSetsLabelMarkerIconAndImage()
    {
        RewardItemUI cell = Open<RewardItemUI>("RewardItemUI");
        Sprite gem = Resources.Load<Sprite>("reward_gem");
        // Item 1 takes its icon from its own row, "X{0}" formats the amount 5 as "X5", and the
        // given sprite is set on the image.
        cell.init(new Item(1, 5), "X{0}", true, gem);
        Assert.Equal(("X5", true, "icon_diamond"), (cell.m_labNum.text, cell.m_other.activeSelf, cell.m_icon.sprite.name));
        Assert.Same(gem, cell.m_image.sprite);

        // This overload shows the text as given and loads both sprites by name.
        cell.init("icon_a", "hello", false, "img_b");
        Assert.Equal(("hello", false, "icon_a", "img_b"), (cell.m_labNum.text, cell.m_other.activeSelf, cell.m_icon.sprite.name, cell.m_image.sprite.name));

        cell.init(new Item(2, 7), "x{0}", true, "img_c");
        Assert.Equal(("x7", true, "icon_coin", "img_c"), (cell.m_labNum.text, cell.m_other.activeSelf, cell.m_icon.sprite.name, cell.m_image.sprite.name));

        // The icon is the item row's own.
        cell.init(20, 9);
        // The two-int overload formats the amount as "X9", hides the marker and leaves the image
        // empty.
        Assert.Equal(("X9", false, "icon_magnet"), (cell.m_labNum.text, cell.m_other.activeSelf, cell.m_icon.sprite.name));
        Assert.Null(cell.m_image.sprite);
    }

    [Fact]
    public void UIPoolParksObjectsNowOrAfterDelay()
    {
        TestEnv.Fresh();
        UIBufferHelper pool = new GameObject("UIBufferHelper").AddComponent<UIBufferHelper>();
        Assert.Same(pool, UIBufferHelper.instance);
        var key = new GameObject("prefab");
        var parent = new GameObject("panel");
        GameObject now = new GameObject("now"), later = new GameObject("later"), hidden = new GameObject("hidden");
        later.transform.parent = parent.transform;
        hidden.transform.parent = parent.transform;
        hidden.SetActive(false);

        // Without a delay, a visible object and a hidden one are parked at once.
        UIBufferHelper.instance.DestroyObject(now, key);
        UIBufferHelper.instance.DestroyObject(hidden, key);
        UIBufferHelper.instance.DestroyObject(later, key, 0.5f);
        // At 0.3 s the 0.5 s delay has not run out, so "later" is still active and not pooled. By
        // 0.6 s it has joined the pool.
        Host.Step(0.3f);
        Assert.Equal(new[] { now, hidden }, UIBufferHelper.getListPool(key));
        Assert.True(later.activeSelf);
        Host.Step(0.3f);
        Assert.Equal(new[] { now, hidden, later }, UIBufferHelper.getListPool(key));
        // Parked objects are moved under the pool's transform and deactivated.
        Assert.Same(pool.transform, now.transform.parent);
        Assert.Same(pool.transform, later.transform.parent);
        Assert.Same(parent.transform, hidden.transform.parent);   // a hidden object keeps its parent
        Assert.False(now.activeSelf || later.activeSelf || hidden.activeSelf);

        // Only the objects under the pool are shown again; the hidden object kept its old parent.
        pool.ShowChild(true);
        Assert.True(now.activeSelf && later.activeSelf);
    }

    [Fact]
    public void PayUISwitchesReadFieldsOrTheMasterOverride()
    {
        TestEnv.Fresh();
        PushControl push = new GameObject("PushControl").AddComponent<PushControl>();
        push.buttonPayConfig = 3; push.buttonBuyQuickUpgrade = 4; push.buttonBuyWing = 5; push.buttonRMBSmall = 6;
        push.ShowBtUI = 7; push.PackageBigButton = 8; push.isShowEndBuy = 9;
        System.Func<int[]> read = () => new[] { PushControl.Instance.GetButtonPayConfigValue(), PushControl.Instance.GetButtonBuyQuickUpGradeValue(),
            PushControl.Instance.GetButtonBuyWingValue(), PushControl.Instance.GetbuttonRMBSmallValue(), PushControl.Instance.GetShowBtUIValue(),
            PushControl.Instance.GetPackageBigButtonValue(), PushControl.Instance.GetIsShowEndBuy() };
        // At 2 the getters return each field as set.
        push.openAllSwitch = 2;
        Assert.Equal(new[] { 3, 4, 5, 6, 7, 8, 9 }, read());
        // At 1 they ignore the fields and return fixed values instead: 1, 0, 0, 1, 2, 1, 1.
        push.openAllSwitch = 1;
        Assert.Equal(1, PushControl.Instance.GetAllSwitchValue());
        Assert.Equal(new[] { 1, 0, 0, 1, 2, 1, 1 }, read());
    }

    [Fact]
    public void StoreEntryReadsItsConfirmIcon()
    {
        // Item 2 maps to the coin icon, a model with no itemId set maps to the diamond icon, and
        // an unknown id gives null.
        Assert.Equal("store_confirm_coin", new StoreItemModel { itemId = 2 }.iconConfirm);
        Assert.Equal("store_confirm_diamond", new StoreItemModel().iconConfirm);
        Assert.Null(new StoreItemModel { itemId = 999 }.iconConfirm);
    }

    [Fact]
    public void SpritesBySpriteOrNameLoadEachNameOnce()
    {
        TestEnv.Fresh();
        Image a = new GameObject("a").AddComponent<Image>(), b = new GameObject("b").AddComponent<Image>();
        Sprite given = Resources.Load<Sprite>("given");
        // A given sprite is used as is. A name is loaded into a sprite of that name.
        GameHelper.SetSpriteCustom(a, given);
        Assert.Same(given, a.sprite);
        GameHelper.SetSpriteCustom(a, "part002_once");
        Assert.Equal("part002_once", a.sprite.name);
        // After Host.Reset, ImageUtil loads the same name into the identical sprite, so both
        // helpers share one sprite per name.
        Host.Reset();
        ImageUtil.SetSprite(b, "part002_once");
        Assert.Same(a.sprite, b.sprite);
        // An empty name clears the image's sprite.
        GameHelper.SetSpriteCustom(a, "");
        Assert.Null(a.sprite);
    }
}
