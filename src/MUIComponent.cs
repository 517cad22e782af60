using UnityEngine;

///<summary>
///Class kế thừa MSprite, tất cả các UI của game nên kế thừa từ class này để control việc căn vị trí tự động.
///</summary>
public class MUIComponent : MSprite{

	///<summary>
	///Kiểu đặt vị trí hiển thị của đối tượng so với màn hình, scaled theo màn hình. Các kiểu bao gồm:
	///* LEFT: Căn theo cạnh trái, chiều cao vẫn giữ nguyên.
	///* RIGHT: Căn theo cạnh phải, chiều cao vẫn giữ nguyên.
	///* BOTTOM: Căn theo cạnh dưới, chiều rộng vẫn giữ nguyên.
	///* TOP: Căn theo cạnh trên, chiều rộng vẫn giữ nguyên.
	///* CENTER: Đặt ở chính giữa game
	///* LEFT_CENTER: Đặt ở giữa bên trái
	///* RIGHT_CENTER: Đặt ở giữa bên phải
	///* TOP_LEFT: Đặt ở phía trên bên trái.
	///* BOTTOM_LEFT: Đặt ở phía dưới bên trái.
	///* TOP_RIGHT: Đặt ở phía trên bên phải.
	///* TOP_CENTER: Đặt ở trên tâm của game.
	///* BOTTOM_LEFT_DEEP: Đặt ở góc dưới trái.
	///* BOTTOM_RIGHT: Đặt ở phía dưới bên phải.
	///* BOTTOM_RIGHT_DEEP: Đặt ở góc dưới phải.
	///* BOTTOM_CENTER: Đặt ở dưới tâm của game.
	///* NONE: Để vị trí mặc định
	///
	///**Lưu ý**: Trong trường hợp game ở chế độ Landscape, các UI đặt tại các vị trí BOTTOM_LEFT_DEEP và BOTTOM_RIGHT_DEEP sẽ trỏ về các vị trí BOTTOM_LEFT và BOTTOM_RIGHT vì trường hợp này các vị trí deep sẽ phía ngoài ảnh banner.
	///</summary>
	///

	public enum AligmentType{
		LEFT, RIGHT, BOTTOM, TOP, CENTER, LEFT_CENTER, RIGHT_CENTER, TOP_LEFT, TOP_RIGHT, TOP_CENTER, BOTTOM_LEFT, BOTTOM_LEFT_DEEP, BOTTOM_RIGHT, BOTTOM_RIGHT_DEEP, BOTTOM_CENTER, NONE
	}
	///<summary>
	///Kiểu đặt vị trí mặc định, tự động set NONE, tức là không set vị trí.
	///</summary>
	public AligmentType aligment = AligmentType.NONE;
	///<summary>
	///Distance padding khi aligment có giá trị, tạo khoảng cách giữa obj và các giá trị aligment. Đơn vị tính được nhân theo tỷ lệ màn hình. Nếu giá trị là (10, -5) thì obj sẽ được padding bên phải 10px, bên dưới 5px.
	///</summary>
	///
	public Vector2 aligmentPadding;

	private bool once = false;

	private void Start(){
		// Placement runs before OnInit, so subclasses initialise with their final position already
		// set.
		OnResize();
		OnInit();
	}

	/// <summary>
	/// Hook for subclasses, called once from Start after the first placement.
	/// </summary>
	protected virtual void OnInit(){

	}

	///<summary>
	///Đặt vị trí mặc định, kèm theo padding.
	///</summary>
	public void setAligment(AligmentType type, Vector2 padding){
				// Applies at once. Later changes to sizes or the banner need another OnResize
				// call.
				aligment = type;
				aligmentPadding = padding;
				OnResize ();
	}

	///<summary>
	///Đặt vị trí mặc định, kèm theo padding.
	///</summary>
	public void setAligment(AligmentType type){
				aligment = type;
				// This overload also clears any earlier padding.
				aligmentPadding = new Vector2 (0, 0);
				OnResize ();
	}
	///<summary>
	///Set vị trí mặc định.
	///</summary>
	public void OnResize() {
		// DEEP corners sit below the banner line, beside the banner, so they are kept only in
		// landscape and only when the element plus padding fits in the side gap next to a centred
		// banner. Example: view width 1920 and banner width 728 give a gap of (1920 - 728) / 2 =
		// 596. Otherwise they fall back to the plain corners above the banner.
		if(!MApplication.instance.isLandscape || (width_clear * 100f + aligmentPadding.x) * MApplication.instance.scaleFactor > (MApplication.instance.viewArea.width - MBanner.width)/2f){
				// The fallback overwrites aligment itself, so every later OnResize keeps the
				// non-deep corner even if orientation or sizes change.
				if(aligment == AligmentType.BOTTOM_LEFT_DEEP){
						aligment = AligmentType.BOTTOM_LEFT;
				}else if(aligment == AligmentType.BOTTOM_RIGHT_DEEP){
						aligment = AligmentType.BOTTOM_RIGHT;
				}
		}
		// NONE, and any value without a case, leaves x and y untouched.
		switch(aligment){
				// Edge types set only one axis; the other keeps its current value. Adding or
				// subtracting half of width_clear or height_clear puts the element's outer edge,
				// not its centre, on the view edge.
				case AligmentType.LEFT:
						// Padding is in unscaled pixels and is multiplied by scaleFactor before
						// conversion. It is never mirrored: positive x always moves right and
						// positive y always moves up, so right or top placements need negative
						// padding to move inward.
						x = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, 0)).x + width_clear * .5f;
						break;
				case AligmentType.RIGHT:
						x = Camera.main.ScreenToWorldPoint(new Vector3(MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor , 0)).x - width_clear * .5f;
						break;
				case AligmentType.BOTTOM:
						// Bottom placements add MBanner.height so the element rests on top of the
						// banner instead of under it.
						y = Camera.main.ScreenToWorldPoint(new Vector3(0, MApplication.instance.viewArea.y + MBanner.height + aligmentPadding.y * MApplication.instance.scaleFactor)).y + height_clear * .5f;
						break;
				case AligmentType.TOP:
						y = Camera.main.ScreenToWorldPoint(new Vector3(0, MApplication.instance.viewArea.yMax + aligmentPadding.y * MApplication.instance.scaleFactor)).y - height_clear * .5f;
						break;
				case AligmentType.CENTER:
						// CENTER, TOP_CENTER and BOTTOM_CENTER centre on gameArea, while edges and
						// corners use viewArea.
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.gameArea.x + MApplication.instance.gameArea.width * .5f + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.gameArea.y + MApplication.instance.gameArea.height * .5f  + aligmentPadding.y * MApplication.instance.scaleFactor)).x;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.gameArea.x + MApplication.instance.gameArea.width * .5f  + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.gameArea.y + MApplication.instance.gameArea.height * .5f + aligmentPadding.y * MApplication.instance.scaleFactor)).y;
						break;
				case AligmentType.LEFT_CENTER:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.gameArea.y + MApplication.instance.gameArea.height * .5f + aligmentPadding.y * MApplication.instance.scaleFactor)).x + width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.gameArea.y + MApplication.instance.gameArea.height * .5f + aligmentPadding.y * MApplication.instance.scaleFactor)).y;
						break;
				case AligmentType.RIGHT_CENTER:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.gameArea.y + MApplication.instance.gameArea.height * .5f + aligmentPadding.y * MApplication.instance.scaleFactor)).x - width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.gameArea.y + MApplication.instance.gameArea.height * .5f + aligmentPadding.y * MApplication.instance.scaleFactor)).y;
						break;
				case AligmentType.TOP_CENTER:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.gameArea.x + MApplication.instance.gameArea.width * .5f + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + aligmentPadding.y * MApplication.instance.scaleFactor)).x;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.gameArea.x + MApplication.instance.gameArea.width * .5f + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + aligmentPadding.y * MApplication.instance.scaleFactor)).y - height_clear * .5f;
						break;
				case AligmentType.BOTTOM_CENTER:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.gameArea.x + MApplication.instance.gameArea.width * .5f + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MBanner.height + aligmentPadding.y * MApplication.instance.scaleFactor)).x;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.gameArea.x + MApplication.instance.gameArea.width * .5f + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MBanner.height + aligmentPadding.y * MApplication.instance.scaleFactor)).y + height_clear * .5f;
						break;
				case AligmentType.BOTTOM_LEFT:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MBanner.height + aligmentPadding.y * MApplication.instance.scaleFactor)).x + width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MBanner.height + aligmentPadding.y * MApplication.instance.scaleFactor)).y + height_clear * .5f;
						break;
				case AligmentType.BOTTOM_RIGHT:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MBanner.height + aligmentPadding.y * MApplication.instance.scaleFactor)).x - width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + MBanner.height + aligmentPadding.y * MApplication.instance.scaleFactor)).y + height_clear * .5f;
						break;
				case AligmentType.TOP_RIGHT:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + aligmentPadding.y * MApplication.instance.scaleFactor)).x - width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + aligmentPadding.y * MApplication.instance.scaleFactor)).y - height_clear * .5f;
						break;
				case AligmentType.TOP_LEFT:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + aligmentPadding.y * MApplication.instance.scaleFactor)).x + width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.yMax + aligmentPadding.y * MApplication.instance.scaleFactor)).y - height_clear * .5f;
						break;
				case AligmentType.BOTTOM_LEFT_DEEP:
						// DEEP corners skip MBanner.height and go right down to the view edge.
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + aligmentPadding.y * MApplication.instance.scaleFactor)).x + width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.x + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + aligmentPadding.y * MApplication.instance.scaleFactor)).y + height_clear * .5f;
						break;
				case AligmentType.BOTTOM_RIGHT_DEEP:
						x = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + aligmentPadding.y * MApplication.instance.scaleFactor)).x - width_clear * .5f;
						y = Camera.main.ScreenToWorldPoint(new Vector3 (MApplication.instance.viewArea.xMax + aligmentPadding.x * MApplication.instance.scaleFactor, MApplication.instance.viewArea.y + aligmentPadding.y * MApplication.instance.scaleFactor)).y + height_clear * .5f;
						break;
				default:
						break;
		}
	}
}
