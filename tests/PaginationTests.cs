/*
 * Exercises the pagination control through the designer's container. The tests cover module
 * start-up and toolbox registration, the factory-built buttons and defaults, the forwarding of
 * properties and sprites to the Pagination component, a JSON save and load, and skinning of both
 * buttons.
 */
using Autofac;
using Common;
using Common.Controls;
using OwnBuilt.UI;
using PaginationControl;
using UICommon.Controls;
using UICommon.Serialize;
using UICommon.Utilities;
using UnityEngine;
using Xunit;
using Control = PaginationControl.PaginationControl;

public class PaginationTests
{
    /// <summary>
    /// xUnit builds a new instance for each test, so every test starts from a freshly loaded
    /// container.
    /// </summary>
    public PaginationTests()
    {
        DependencyInjection.Load(typeof(Control).Assembly);
    }

    static Control Create() =>
        (Control)DependencyInjection.Container.ResolveKeyed<IControlFactory>("PaginationControl").Create();

    [Fact]
    public void LoadInitialisesModuleAndRegistersToolboxEntry()
    {
        var output = new StringWriter();
        Console.SetOut(output);
        // Loading again after redirecting the console makes the module's initialisation message
        // land in the capture.
        DependencyInjection.Load(typeof(Control).Assembly);
        Assert.Contains("Module <PageSelector> Initialize", output.ToString());

        var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("PaginationInfo");
        Assert.Equal(("PaginationControl", "页选择", "页选择器", "PageSelector"),
            (info.Type, info.ControlName, info.Tooltip, info.ThumbnailTexture.name));
    }

    [Fact]
    public void FactoryMountsButtonsAndDefaults()
    {
        var control = Create();
        Assert.Same(PaginationUtils.GetLeftBtn(control.gameObject).GetComponent<ButtonControl.ButtonControl>(), control.BtnPre);
        Assert.Same(PaginationUtils.GetRightBtn(control.gameObject).GetComponent<ButtonControl.ButtonControl>(), control.BtnNxt);
        Assert.Equal("Arial", control.GetComponent<Pagination>().Font.name);
        Assert.Equal(8, control.FontSize);
        Assert.Equal(new Color(0.196078431f, 0.196078431f, 0.196078431f, 1f), control.FontColor);

        // AddComponent here runs only Awake, so Start is sent by hand; Start is expected to hide
        // the Interactable inspector path on both buttons.
        control.gameObject.SendMessage("Start");
        Assert.Contains("ControlSelectable/Interactable", control.BtnPre.HiddenInspectorPaths);
        Assert.Contains("ControlSelectable/Interactable", control.BtnNxt.HiddenInspectorPaths);

        var factory = DependencyInjection.Container.ResolveKeyed<IControlFactory>("PaginationControl");
        // Mounting onto a null template is expected to throw ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => factory.Mount(null));
    }

    [Fact]
    public void InspectorPropertiesReachPagination()
    {
        var control = Create();
        var pagination = control.GetComponent<Pagination>();
        var changes = new List<int>();
        control.OnCurPageChanged = changes.Add;

        control.Amount = 12;
        control.DisplayAmount = 5;
        // DisplayCur is one-based: setting 3 is expected to leave Pagination.Cur at 2, and reading
        // it back gives 3 again.
        control.DisplayCur = 3;
        control.Font = "Verdana";
        Assert.Equal((12, 5, 2, "Verdana"), (pagination.Amount, pagination.DisplayAmount, pagination.Cur, pagination.Font.name));
        Assert.Equal(3, control.DisplayCur);

        // The changes list starts with 2 from DisplayCur 3 above. With Amount 12, setting 2 again
        // raises nothing, 20 clamps to 11, -1 clamps to 0, and 11 stays 11. Amount 4 then pulls 11
        // down to 3, and Amount 0 gives 0.
        control.Cur = 2;
        control.Cur = 20;
        control.Cur = -1;
        control.Cur = 11;
        control.Amount = 4;
        control.Amount = 0;
        Assert.Equal(0, control.Cur);
        Assert.Equal(new List<int> { 2, 11, 0, 11, 3, 0 }, changes);
    }

    [Fact]
    public void SpriteAssetsReachPagination()
    {
        var control = Create();
        var on = new Sprite();
        var off = new Sprite();
        // Each assigned sprite is expected to reach Pagination as the same instance.
        control.OnSprite.Sprite = on;
        control.OffSprite.Sprite = off;
        Assert.Same(on, control.GetComponent<Pagination>().OnSprite);
        Assert.Same(off, control.GetComponent<Pagination>().OffSprite);
    }

    [Fact]
    public void SaveThenLoadRestoresPages()
    {
        var saved = Create();
        saved.Amount = 9;
        saved.DisplayAmount = 4;
        // Cur 7 lies within Amount 9, so the clamp keeps it, and the JSON round trip must restore
        // all four values.
        saved.Cur = 7;
        saved.Font = "Verdana";

        var loaded = Create();
        ControlSerializer.Load(loaded, ControlSerializer.Save(saved));
        Assert.Equal((9, 4, 7, "Verdana"), (loaded.Amount, loaded.DisplayAmount, loaded.Cur, loaded.Font));
    }

    [Fact]
    public void SkinSuiteSkinsEachButton()
    {
        var control = Create();
        // The skin suite is keyed by the control's Type, not by a string.
        var suite = (PaginationSkinSuite)DependencyInjection.Container.ResolveKeyed<SkinSuiteBase>(typeof(Control));
        suite.PaginationSkinDefine.PreBtnNormal = "pre";
        suite.PaginationSkinDefine.NxtBtnPressed = "next";
        // The Pre fields are expected on BtnPre's skin and the Nxt fields on BtnNxt's.
        suite.Apply(control.gameObject);
        Assert.Equal("pre", control.BtnPre.Skin.Normal);
        Assert.Equal("next", control.BtnNxt.Skin.Pressed);
    }
}
