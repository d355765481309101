// Stand-in for the UI designer that loads this plug-in: only what the PageSelector module calls,
// with the designer's loading, save/load and skin application.
using System.Reflection;
using Autofac;
using Common.Controls;
using Newtonsoft.Json;
using Newtonsoft.Json.Serialization;
using Tomato.Modularity;
using UICommon.Controls;
using UICommon.Fonts;
using UICommon.Serialize;
using UnityEngine;

namespace Autofac
{
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RegisterAttribute(Type service, object key) : Attribute
    {
        public Type Service => service;
        public object Key => key;
    }
}

namespace Tomato.Modularity
{
    public interface IModule
    {
        void Initialize(object parameter);
    }

    public class ModuleAttribute : Attribute
    {
        public string ModuleName { get; set; }
        public bool OnDemand { get; set; }
    }
}

namespace Tomato.Exceptions
{
    public class NotFoundComponentException(string message) : Exception(message);
}

namespace Common
{
    public abstract class Attribute : System.Attribute { }

    public interface IControlInfo
    {
        string Type { get; }
        Texture2D ThumbnailTexture { get; }
        string Tooltip { get; }
        string ControlName { get; }
    }

    public class ControlCatalogAttribute : Attribute
    {
        public enum CatalogType { Page }
        public enum ControlType { Nograph }

        public CatalogType Type { get; set; }
        public ControlType controlType { get; set; }
    }
}

namespace Common.Controls
{
    public interface IControl { }

    public interface IControlFactory
    {
        IControl Create();
        IControl Mount(GameObject controlTemplate);
    }

    public class Control : MonoBehaviour, IControl
    {
        [JsonIgnore]
        public List<string> HiddenInspectorPaths { get; } = new List<string>();

        protected void Awake() => OnAwake();
        protected void Start() => OnStart();
        protected virtual void OnAwake() { }
        protected virtual void OnStart() { }
        public virtual void OnSerialize() { }
        public virtual void OnDeserialized() { }
    }
}

namespace UICommon.Utilities
{
    public static class DependencyInjection
    {
        public static IContainer Container { get; private set; }

        public static void Load(params Assembly[] assemblies)
        {
            var types = assemblies.Append(typeof(DependencyInjection).Assembly).SelectMany(a => a.GetTypes()).ToList();
            var builder = new ContainerBuilder();
            foreach (var type in types)
                foreach (var register in type.GetCustomAttributes<RegisterAttribute>())
                    builder.RegisterType(type).Keyed(register.Key, register.Service);
            builder.RegisterType<FontManager>().As<IFontManager>();
            Container = builder.Build();
            foreach (var type in types.Where(t => t.GetCustomAttribute<ModuleAttribute>()?.OnDemand == false))
                ((IModule)Activator.CreateInstance(type)).Initialize(null);
        }
    }

    public static class ResourceLoader
    {
        public static Texture2D GetThumbnail(string name) => new Texture2D { name = name };
    }
}

namespace UICommon.Fonts
{
    public interface IFontManager
    {
        Font GetFont(string name);
    }

    public class FontManager : IFontManager
    {
        public Font GetFont(string name) => new Font { name = name };
    }
}

namespace UICommon.Serialize
{
    public class DefaultValueClassAttribute : Attribute { }

    public class UIDefaultValueAttribute(Type type, params object[] args) : Attribute
    {
        public object Value => Activator.CreateInstance(type, args);
    }

    public static class ControlSerializer
    {
        static readonly JsonSerializerSettings Settings = new JsonSerializerSettings { ContractResolver = new SkipUnityObjects() };

        public static string Save(Control control)
        {
            control.OnSerialize();
            return JsonConvert.SerializeObject(control, Settings);
        }

        public static void Load(Control control, string json)
        {
            JsonConvert.PopulateObject(json, control, Settings);
            control.OnDeserialized();
        }

        class SkipUnityObjects : DefaultContractResolver
        {
            protected override JsonProperty CreateProperty(MemberInfo member, MemberSerialization memberSerialization)
            {
                var property = base.CreateProperty(member, memberSerialization);
                property.Ignored |= typeof(UnityEngine.Object).IsAssignableFrom(property.PropertyType);
                return property;
            }
        }
    }
}

namespace UICommon.Controls
{
    public abstract class SkinSuiteBase
    {
        public abstract string DefaultIdentifier { get; set; }
        protected abstract void OnApply(GameObject target);
        public void Apply(GameObject target) => OnApply(target);
    }

    public static class ControlExtensions
    {
        public static T AddComponentAndInitialize<T>(this GameObject gameObject) where T : Component, new()
        {
            var component = gameObject.AddComponent<T>();
            if (typeof(T).IsDefined(typeof(DefaultValueClassAttribute)))
                foreach (var property in typeof(T).GetProperties())
                {
                    var value = property.GetCustomAttribute<System.ComponentModel.DefaultValueAttribute>()?.Value ?? property.GetCustomAttribute<UIDefaultValueAttribute>()?.Value;
                    if (value != null)
                        property.SetValue(component, value);
                }
            return component;
        }

        public static void RegisterAsSkin(this SkinSuiteBase suite, GameObject target, SkinSuiteBase skin) => skin.Apply(target);
    }
}

namespace Inspector.UI
{
    public class InspectorLabelAttribute(string label) : Attribute
    {
        public string Label => label;
    }

    public static class InspectorExtensions
    {
        public static void HideInspectorProperty(this Control control, string path) => control.HiddenInspectorPaths.Add(path);
    }
}

namespace NAssetsDatabase
{
    public class AssetSprite
    {
        Sprite _sprite;
        Action _apply;

        public Sprite Sprite
        {
            get { return _sprite; }
            set { _sprite = value; _apply(); }
        }

        public void SetApplyCallback(GameObject owner, Action apply, Action clear) => _apply = apply;
    }
}

namespace ButtonControl
{
    public class ButtonControl : Control
    {
        public ButtonSkinDefine Skin;
    }

    public class ButtonSkinDefine
    {
        public string Disable, Highlight, Normal, Pressed;
    }

    public class ButtonSkinSuite : SkinSuiteBase
    {
        public override string DefaultIdentifier { get; set; }
        public ButtonSkinDefine ButtonSkinDefine;

        protected override void OnApply(GameObject target) => target.GetComponent<ButtonControl>().Skin = ButtonSkinDefine;
    }

    class MountFactory<T> : IControlFactory where T : Control, new()
    {
        public IControl Create() => Mount(new GameObject(typeof(T).Name));
        public IControl Mount(GameObject controlTemplate) => controlTemplate.AddComponent<T>();
    }

    [Register(typeof(IControlFactory), "ButtonControl")]
    class ButtonControlFactory : MountFactory<ButtonControl> { }

    [Register(typeof(IControlFactory), "UnityText")]
    class TextFactory : MountFactory<Control> { }
}
