/*
 * Loads the pagination control's assembly into the container, prints its toolbox entry, and
 * creates a control through the factory keyed by that entry's Type. It then applies each
 * Name=Value argument to the property of that name, runs Start, and prints every property that has
 * an inspector label.
 */
using System.ComponentModel;
using System.Reflection;
using Autofac;
using Common;
using Common.Controls;
using Inspector.UI;
using UICommon.Utilities;
using Control = PaginationControl.PaginationControl;

DependencyInjection.Load(typeof(Control).Assembly);
var info = DependencyInjection.Container.ResolveKeyed<IControlInfo>("PaginationInfo");
Console.WriteLine($"{info.ControlName} ({info.Tooltip}): {info.Type}, thumbnail {info.ThumbnailTexture.name}");

var control = (Control)DependencyInjection.Container.ResolveKeyed<IControlFactory>(info.Type).Create();
control.OnCurPageChanged = cur => Console.WriteLine($"page changed to {cur + 1}");
foreach (var arg in args)
{
    // Splits at the first '=' only, so a value may itself contain '='.
    var pair = arg.Split('=', 2);
    var property = typeof(Control).GetProperty(pair[0]);
    property.SetValue(control, TypeDescriptor.GetConverter(property.PropertyType).ConvertFromInvariantString(pair[1]));
}
control.gameObject.SendMessage("Start");

foreach (var property in typeof(Control).GetProperties())
    if (property.GetCustomAttribute<InspectorLabelAttribute>() is { } label)
        Console.WriteLine($"{label.Label}: {property.GetValue(control)}");
