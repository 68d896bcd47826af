/*
 * Profile-photo screen. TakeImage and ChooseFromAlbum record the picture's source in imgFromAlbum
 * and open the Android camera or gallery. Either success event calls imageLoaded, which puts the
 * file on testPlane and stretches the plane to the picture's aspect ratio. The handlers are
 * attached only while this component is enabled.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class PkSceneProfilePic : PkScene {
	public PkCustom custom;
	public Camera captureCam;
	public GameObject prefRotor;
	
	public GameObject testPlane;

	public bool imgFromAlbum = false;
	public bool isForced = true;
	
	// Use this for initialization
	public override void Init() {
		base.Init();
	}
	
	public override void DeInit() {
		base.DeInit();
	}
	
	public override void Activate() {
		base.Activate();
	}
	
	public override void DeActivate() {
		base.DeActivate();
	}
	
	public override void MoveIn() {
		base.MoveIn();
		
		go.SetActive(true);

		if (isForced == true) {
		}
	}
	
	public override void MoveOut() {
		base.MoveOut();
		
		go.SetActive(false);
	}
	
	public void TakeImage () {
		StartCoroutine (TakePicture());
	}

	/// <summary>
	/// The coroutine waits one frame before the prompt. imgFromAlbum is set first because both
	/// sources share one callback, which reads it to tell them apart.
	/// </summary>
	IEnumerator TakePicture() {
		yield return 0;
		imgFromAlbum = false;
		
		//This code spawns the camera for the user to take a picture with.
		EtceteraAndroid.promptToTakePhoto("pelnetia.png");
	}
	
	public void ChooseFromAlbum () {
		StartCoroutine (ChooseImage ());
	}
	
	IEnumerator ChooseImage() {
		yield return 0;
		imgFromAlbum = true;
		
		//To spawn the album to pick images from and go
		EtceteraAndroid.promptForPictureFromAlbum("pelnetia.png");
	}
	
	void OnEnable() 
	{
		EtceteraAndroidManager.albumChooserSucceededEvent += imageLoaded;
		EtceteraAndroidManager.photoChooserSucceededEvent += imageLoaded;
	}
	
	
	void OnDisable()
	{
		EtceteraAndroidManager.albumChooserSucceededEvent -= imageLoaded;
		EtceteraAndroidManager.photoChooserSucceededEvent -= imageLoaded;
	}
	
	public void imageLoaded( string imagePath )
	{
		log.Push("Loaded : " + imagePath);

		// The size is read before the camera photo is rescaled by 512 / width, so the plane below
		// uses the original dimensions.
		Vector2 imageDimensions = EtceteraAndroid.getImageSizeAtPath( imagePath );
		if(!imgFromAlbum) {
			EtceteraAndroid.scaleImageAtPath( imagePath, 512 / imageDimensions.x );
		}

		float old_scale = testPlane.transform.localScale.y;

		// Dividing by the shorter side makes that side 1. A 1024 x 768 image gives (1.333, 1), so
		// the plane's X becomes 1.333 times its Z, while Y keeps the old scale.
		float t = Mathf.Min(imageDimensions.x, imageDimensions.y);
		Vector2 scale = new Vector2(imageDimensions.x/t, imageDimensions.y/t);

		testPlane.transform.localScale = new Vector3(scale.x * old_scale, old_scale, scale.y * old_scale);

		testPlane.renderer.material.mainTexture = EtceteraAndroid.textureFromFileAtPath( imagePath );
	}
}
