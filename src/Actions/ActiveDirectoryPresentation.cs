/*
 * Supplies the icons for the Active Directory action, which the ActionPresentation attribute links
 * to the ActiveDirectoryAction type. The 16, 32, 48 and 64 pixel icons are IconHelper resizes of
 * the one resource R.ActionActiveDirectory, and the combo icon returns that resource directly.
 */
using System.Drawing;
using AutoMate.Resources.Plugins.ActiveDirectory;
using AutoMate.Plugins.UI;

namespace AutoMate.Plugins.ActiveDirectory.UI.Actions
{
    [ActionPresentation(Presents = typeof(AutoMate.Plugins.ActiveDirectory.Actions.ActiveDirectoryAction))]
    public class ActiveDirectoryPresentation : ActionPresentation
    {
        /// <summary>
        /// Each sized getter calls IconHelper again on every read, so a caller that needs an icon
        /// often can keep the result.
        /// </summary>
        public override Icon ActionIcon16
        {
            get
            {
                return IconHelper.GetSize16(R.ActionActiveDirectory);
            }
        }

        public override Icon ActionIcon32
        {
            get
            {
                return IconHelper.GetSize32(R.ActionActiveDirectory);
            }
        }

        public override Icon ActionIcon48
        {
            get
            {
                return IconHelper.GetSize48(R.ActionActiveDirectory);
            }
        }

        public override Icon ActionIcon64
        {
            get
            {
                return IconHelper.GetSize64(R.ActionActiveDirectory);
            }
        }

        public override Icon ActionIconCombo
        {
            get
            {
                return R.ActionActiveDirectory;
            }
        }

        public override string VectorDrawingBrush
        {
            get { return string.Empty; }
        }
    }
}
