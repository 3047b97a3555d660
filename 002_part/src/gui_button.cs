/*
 * Immediate-mode GUI button. Each constructor stores the textures and a rect adjusted by
 * CommonMethods.scaleRect. DrawTexture picks a texture from isPressed, and checkInputTouches turns
 * touches into a press and a release. The listener gets the button's name only when a touch ends
 * inside the rect after a touch began or rested inside it.
 */
using UnityEngine;


public class gui_button
{
	protected ButtonClickEventListner mOnClick;
	public bool isDisabled;
	protected string mName = string.Empty;
	public Texture2D mTexture;
	public Texture2D mTexturePressed;
	public Rect mRect;
	public bool isPressed;

	protected bool isClickable;
	protected bool mIsmouseDown= false;



	public gui_button(){

	}
	
	public gui_button(Texture2D texture, Texture2D texturePressed, Rect rec, string name, ButtonClickEventListner listner, bool clickable)
	{
		isClickable = clickable;
		mName = name;
		mOnClick = listner;
		mTexture = texture;
		mTexturePressed = texturePressed;
		mRect = rec;
		isPressed = false;
		isDisabled = false;
		CommonMethods.scaleRect(ref mRect);
	}

	public gui_button(Texture2D texture,  Rect rec, string name)
	{
		// Not clickable, so checkInputTouches exits at once and never sets isPressed for this
		// button.
		isClickable = false;
		mName = name;
		mTexture = texture;
		mRect = rec;
		isPressed = false;
		isDisabled = false;
		CommonMethods.scaleRect(ref mRect);
	}
	
	/// <summary>
	/// isPressed doubles as the lock flag here, so DrawTexture draws texture while isLocked is
	/// true and textureLocked otherwise.
	/// </summary>
	public gui_button(Texture2D texture, Texture2D textureLocked,  Rect rec, string name, bool isLocked)
	{
		isClickable = false;
		mName = name;
		mTexture = textureLocked;
		mTexturePressed = texture;
		mRect = rec;
		isPressed = isLocked;
		isDisabled = false;
		CommonMethods.scaleRect(ref mRect);
	}

	public void DrawTexture()
	{
		// A disabled button is neither drawn here nor handled by checkInputTouches.
		if(!isDisabled)
			GUI.DrawTexture(mRect,isPressed ? mTexturePressed : mTexture );
	}
	
	public virtual void checkInputTouches(){

		if(!isClickable) return;
		if(isDisabled) return;

		// Every active touch is checked, so one finger ending inside the rect can complete a press
		// started by another.
		for (int i = 0; i < Input.touchCount; i++) 
		{
			if (Input.GetTouch(i).phase == TouchPhase.Began || Input.GetTouch(i).phase == TouchPhase.Stationary) 
			{
				mIsmouseDown = true;
				OnDown(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position));

			}else
				if(Input.GetTouch(i).phase == TouchPhase.Ended)
			{
				mIsmouseDown = false;
				OnUp(CommonMethods.ConvertToMousePoints(Input.GetTouch(i).position));
				
			}
		}
	}

	
	protected virtual void OnDown(Vector3 pos)
	{
		checkItemMouseDown(this, pos);

	}

	protected void OnMove(Vector3 pos)
	{

	}

	protected virtual void OnUp(Vector3 pos)
	{
		if(checkItemMouseUp(this, pos)){
			if(mOnClick != null)
				mOnClick.onClick(mName);
		}
	}
	

	
	protected void checkItemMouseDown(gui_button item,  Vector3 pos)
	{
	
		if(item.mRect.Contains(pos))
		{
		
			item.isPressed = true;

		}
	}

	protected bool checkItemMouseUp(gui_button item, Vector3 pos)
	{
	
		// Requiring isPressed means a touch that ends inside the rect does not click unless some
		// touch began or rested inside it first.
		if(item.isPressed && item.mRect.Contains(pos)){
			item.isPressed = false;
			return true;
		}

		return false;
	}

	public interface ButtonClickEventListner
	{
		void onClick(string buttonName);
	}
}
