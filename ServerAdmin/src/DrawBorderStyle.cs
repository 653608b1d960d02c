/*
 * Border side choices, from none or all sides to single and combined edges.
 */
namespace ServerAdmin
{
    public enum DrawBorderStyle
    {
        None,	
		All,
		Left,
		Top,
		Right,
		Bottom,
		LeftRight,
		TopBottom,
		BottomRL,
		LeftBottom,
		RightBottom,
		LeftRightBottom,
		TopLeftRight	
    }
}
