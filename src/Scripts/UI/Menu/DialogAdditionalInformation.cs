/*
 * Shows a large image for another product inside the shared information frame and opens that
 * product's URL when the image is pressed. The texture is requested when shown and released once
 * the frame's close animation ends, at which point this object also deactivates itself.
 */
using UnityEngine;

public class DialogAdditionalInformation : MonoBehaviour 
{
	public MeshRenderer ImageRenderer;
	
	public DialogInformation InformationDialog;
	
	private StoreHelper.ProductInfo _curOtherProduct;
	
	private void OnEnable()
	{
		InformationDialog.AnimationCloseFinished	+= OnAnimationCloseFinished;
	}
	
	private void OnDisable()
	{
		InformationDialog.AnimationCloseFinished	-= OnAnimationCloseFinished;
		
		_curOtherProduct = null;
	}
	
	public void Show(OtherProduct otherProduct)
	{
		_curOtherProduct = StoreHelper.Instance[otherProduct];
		
		ResourceWrapper.Instance.SetMaterialTexture(_curOtherProduct.LargeImagePath, ImageRenderer.material);
		
		InformationDialog.Show(this);
	}
	
	private void OnAnimationCloseFinished()
	{
		gameObject.SetActive(false);
		
		ResourceWrapper.Instance.RemoveMaterialFromTextureRequests(ImageRenderer.material);
	}
	
	private void ImagePressed()
	{
		Application.OpenURL(_curOtherProduct.URL);
	}
}
