// Stand-in for the host SDK's presentation types: the host program and its SDK are not available
// here. Only the members that the plug-in calls are written.
using System;
using System.Drawing;

namespace AutoMate.Plugins.UI
{
    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginAttribute : Attribute
    {
        public Type DefinedBy { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class PluginPresentationAttribute : Attribute
    {
        public Type Ui { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActionPresentationAttribute : Attribute
    {
        public Type Presents { get; set; }
    }

    [AttributeUsage(AttributeTargets.Class)]
    public sealed class ActivityPresentationAttribute : Attribute
    {
        public Type Presents { get; set; }

        /// <summary>
        /// When set, the host creates the binder named after the activity for each step.
        /// </summary>
        public bool AutowireBinder { get; set; }
    }

    /// <summary>
    /// Base class of a plug-in's presentation, which the host finds by its attributes.
    /// </summary>
    public abstract class AmPresentation
    {
    }

    /// <summary>
    /// The icons the host shows for one action.
    /// </summary>
    public abstract class ActionPresentation
    {
        public abstract Icon ActionIcon16 { get; }
        public abstract Icon ActionIcon32 { get; }
        public abstract Icon ActionIcon48 { get; }
        public abstract Icon ActionIcon64 { get; }
        public abstract Icon ActionIconCombo { get; }
        public abstract string VectorDrawingBrush { get; }
    }

    /// <summary>
    /// Each method returns the image of that size from a multi-size icon.
    /// </summary>
    public static class IconHelper
    {
        public static Icon GetSize16(Icon icon)
        {
            return new Icon(icon, 16, 16);
        }

        public static Icon GetSize32(Icon icon)
        {
            return new Icon(icon, 32, 32);
        }

        public static Icon GetSize48(Icon icon)
        {
            return new Icon(icon, 48, 48);
        }

        public static Icon GetSize64(Icon icon)
        {
            return new Icon(icon, 64, 64);
        }
    }

    public class ActivityChangedEventArgs : EventArgs
    {
        public ActivityChangedEventArgs(AmlParam parameters, ActivityBinder binder)
        {
            Parameters = parameters;
            Binder = binder;
        }

        public AmlParam Parameters { get; private set; }
        public ActivityBinder Binder { get; private set; }
    }

    public class ActivityChangingEventArgs : EventArgs
    {
        public ActivityChangingEventArgs(AmlParam parameters)
        {
            Parameters = parameters;
        }

        public AmlParam Parameters { get; private set; }
    }

    /// <summary>
    /// IsValid is false until a handler sets it.
    /// </summary>
    public class ActivityValidateEventArgs : EventArgs
    {
        public bool IsValid { get; set; }
    }

    public delegate void ActivityChangedEventHandler(object sender, ActivityChangedEventArgs args);
    public delegate void ActivityChangingEventHandler(object sender, ActivityChangingEventArgs args);
    public delegate void ActivityValidateEventHandler(object sender, ActivityValidateEventArgs args);
}
