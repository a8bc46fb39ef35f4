using System;
using System.Web.UI.WebControls;

namespace Pellenex.Components
{
    /// <summary>
    /// DXTB编辑器控件:多行文本框
    /// </summary>
    public class DXTB : TextBox
    {
        public DXTB()
        {
            TextMode = TextBoxMode.MultiLine;
        }
    }
}
