/*
 * Builds and mounts the pagination control: Create makes a fresh template and passes it to Mount,
 * which mounts the template's left and right child objects as button controls, adds
 * PaginationControl to the root and hands it those two buttons. The button and text factories are
 * looked up from the container on every Mount call.
 */
using System;
using UnityEngine;
using Autofac;
using OwnBuilt.UI;
using Common.Controls;
using Tomato.Exceptions;
using UICommon.Controls;
using UICommon.Fonts;
using UICommon.Utilities;

namespace PaginationControl
{
    [RegisterAttribute(typeof(Common.Controls.IControlFactory), "PaginationControl")]
    class PaginationControlFactory : Common.Controls.IControlFactory
    {
        IControlFactory _btnFactory;
        IControlFactory _txtFactory;

        public Common.Controls.IControl Create()
        {
            GameObject ctrlTemplate = new PaginationCreator().Create();
            return Mount(ctrlTemplate);
        }

        public Common.Controls.IControl Mount(GameObject controlTemplate)
        {
            // A null template is rejected before any factory lookup.
            if (controlTemplate == null) throw new ArgumentNullException("controlTemplate");
            InitFactory();
            // The skin suite uses the same helper lookups, so skins land on these same two
            // buttons.
            GameObject leftbtn = PaginationUtils.GetLeftBtn(controlTemplate);
            GameObject rightbtn = PaginationUtils.GetRightBtn(controlTemplate);
            _btnFactory.Mount(leftbtn);
            _btnFactory.Mount(rightbtn);
            PaginationControl control = controlTemplate.AddComponentAndInitialize<PaginationControl>();
            control.BtnPre = leftbtn.GetComponent<ButtonControl.ButtonControl>();
            control.BtnNxt = rightbtn.GetComponent<ButtonControl.ButtonControl>();
            return control;
        }

        void InitFactory()
        {
            var container = DependencyInjection.Container;
            _btnFactory = container.ResolveKeyed<IControlFactory>("ButtonControl");
            // Either missing factory stops mounting with NotFoundComponentException naming the
            // field.
            if (_btnFactory == null)
                throw new NotFoundComponentException("_btnFactory");
            _txtFactory = container.ResolveKeyed<IControlFactory>("UnityText");
            if (_txtFactory == null)
                throw new NotFoundComponentException("_txtFactory");
        }
    }
}
