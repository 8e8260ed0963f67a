/*
 * Shows a radial menu's host centered on a right-click and hides that host whenever the menu
 * closes.
 */
using UnityEngine;

[AddComponentMenu( "Daikon Forge/Examples/Menus/Radial Context Menu Helper" )]
public class RadialContextMenu : MonoBehaviour
{

	public dfRadialMenu contextMenu;

	public void Start()
	{
		this.contextMenu.MenuClosed += (dfRadialMenu menu) =>

		{
			menu.host.Hide();
		};
	}

	public void OnMouseDown( dfControl control, dfMouseEventArgs args )
	{
		if ( args.Used || args.Buttons != dfMouseButtons.Right )
		{
			return;
		}

		// A right-click while the menu is open only closes it.
		if ( this.contextMenu.IsOpen )
		{
			this.contextMenu.Close();
			return;
		}

		args.Use();

		var hitPosition = control.GetHitPosition( args );
		var host = this.contextMenu.host;
		// Centers the host on the click: a 200x200 host at (300,300) goes to (200,200).
		host.RelativePosition = hitPosition - 0.5f * host.Size;
		host.BringToFront();
		host.Show();
		host.Focus();

		this.contextMenu.Open();
	}

}
