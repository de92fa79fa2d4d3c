using System;
using System.Windows.Forms;

namespace PSO2yomi
{
	/// <summary>
	/// メインウインドウ
	/// </summary>
	public class mainform : System.Windows.Forms.Form
	{
		[STAThread]
		static void Main()
		{
			Application.Run(new mainform());
		}
	}
}
