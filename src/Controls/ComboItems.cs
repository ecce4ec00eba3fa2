using System;
using AutoMate.Plugins.ActiveDirectory.Actions;
using AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectory;

namespace AutoMate.Plugins.ActiveDirectory.UI.Controls
{
    /// <summary>
    /// The items of the editors' enum combos: each enum's values in declaration order, so that a
    /// combo's SelectedIndex equals the selected value.
    /// </summary>
    public static class ComboItems
    {
        public static Array ObjectPropertyTypes
        {
            get { return Enum.GetValues(typeof(ObjectPropertyType)); }
        }

        public static Array QueryTypes
        {
            get { return Enum.GetValues(typeof(QueryType)); }
        }

        public static Array GroupActions
        {
            get { return Enum.GetValues(typeof(GroupAction)); }
        }

        public static Array UserActions
        {
            get { return Enum.GetValues(typeof(UserAction)); }
        }

        public static Array GroupTypes
        {
            get { return Enum.GetValues(typeof(GroupType)); }
        }

        public static Array GroupScopes
        {
            get { return Enum.GetValues(typeof(GroupScope)); }
        }
    }
}
