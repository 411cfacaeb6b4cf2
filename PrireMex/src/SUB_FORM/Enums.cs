/*
 * Declares the close modes, folder dialog modes and edit box kinds for subforms.
 */
namespace SUB_FORM
{
	public enum CLOSEMODE
	{
		THUMBNAIL_CLOSE = 0,
		ALL_CLOSE = 1,
	}

	public enum DIALOG_MODE
	{
		NEW_FOLDER = 0,
		MOVE_FOLDER = 1,
	}

	public enum EDITBOXTYPE
	{
		NORMAL_EDIT = 0,
		PASSWORD_EDIT = 1,
	}
}
