/*
 * Describes the pagination control for the control catalog: its type key matches the key the
 * factory registers under, and the thumbnail, tooltip and display name come from fixed values.
 */
using System;
using Common;
using Autofac;
using UnityEngine;
using UICommon.Utilities;

namespace PaginationControl
{
    [ControlCatalog(Type = ControlCatalogAttribute.CatalogType.Page, controlType = ControlCatalogAttribute.ControlType.Nograph)]
    [Register(typeof(IControlInfo), "PaginationInfo")]
    class PaginationInfo : IControlInfo
    {
        public const string ControlSign = "PaginationControl";

        public string Type
        {
            get { return ControlSign; }
        }

        public Texture2D ThumbnailTexture
        {
            // Loaded through ResourceLoader on every read, not cached here.
            get { return ResourceLoader.GetThumbnail("PageSelector"); }
        }

        public string Tooltip
        {
            get { return "页选择器"; }
        }

        public string ControlName
        {
            get { return "页选择"; }
        }
    }
}
