using System.Collections.Generic;
using UnityEngine;
using UnityEngine.Events;

/// <summary>
/// Handles a cutscene with different pages and an audio clips to play. Go along a list of pages, optionally with an audioClip. 
/// 
/// You can setup a list of images using the 'slides' public field, and enabled this slideshow by calling either the StartSlideshow function,
/// or by checking the 'showOnStart' property to active this game object when the scene is loaded.
/// </summary>
public class IntroCutsceneScript : MonoBehaviour
{
	[System.Serializable]
	public class Slide
	{
		public GameObject slide;
		public AudioClip clip;
		[Tooltip("If can be skipped, click input will continue to next page after minShowTime. If cannot be skippd, will continue automatically after maxShowTime.")]
		public bool canBeSkipped;
		[Tooltip("If false, page will only continue when skipped via mouse click.")]
		public bool autoContinue = true;
		[Tooltip("Skippable pages can be skipped after this time.")]
		public float minShowTime = 1f;
		[Tooltip("All pages autocontinue after this time.")]
		public float maxShowTime = 4f;
	}

	public List<Slide> slides;
	[Tooltip("GameObject containing the slideshow and all its elements. Will be enable when slidshow begins.")]
	public GameObject container;

	public AudioSource audioSource;

	[Tooltip("Should this slideshow start when the game starts?")]
	public bool showOnStart;

	public UnityEvent onFinished;

	/// <summary>
	/// -1 means no page has been shown yet. NextPage hides only pages at index 0 or above.
	/// </summary>
	private int curPage = -1;
	private float curPageOpenTime = -1f;
	private bool isRunning = false;

	void Start()
	{
		if (showOnStart)
		{
			StartSlideshow();
		}
	}

	void Update()
	{
		// Times are in seconds of Time.time. For example, a page opened at 10.0 with maxShowTime 4
		// advances on the first frame after 14.0.
		if(isRunning && curPageOpenTime + slides[curPage].maxShowTime < Time.time)
		{
			NextPage();	// the current page is being displayed to long, skip to the next without input
		}
	}

	/// <summary>
	/// Start the slideshow.
	/// </summary>
	public void StartSlideshow()
	{
		isRunning = true;
		container.SetActive(true);
		// Reset so that the NextPage call below moves to page 0.
		curPage = -1;
		NextPage();
	}

	/// <summary>
	/// Immediately stop showing the slideshow.
	/// </summary>
	public void StopSlideshow()
	{
		// onFinished fires both at the natural end and when StopSlideshow is called from outside.
		isRunning = false;
		container.SetActive(false);
		onFinished.Invoke();
	}

	private void NextPage()
	{
		// hide current page
		if(curPage >= 0)
		{
			slides[curPage].slide.SetActive(false);
		}

		// increase page counter
		curPage++;

		// if current page is bigger than the page count, end the slideshow
		if (curPage >= slides.Count)
		{
			StopSlideshow();
			return;
		}

		// show the next page
		slides[curPage].slide.SetActive(true);
		curPageOpenTime = Time.time;

		// if the next slide has an audioclip, play it on the audiosource
		if (slides[curPage].clip != null)
		{
			// PlayOneShot is not stopped here when the page changes, so the clip can keep sounding
			// on later pages.
			audioSource.PlayOneShot(slides[curPage].clip);
		}
	}

	/// <summary>
	/// Called by UI buttons to signal the player wants to continue.
	/// </summary>
	public void OnContinueButton()
	{
		// Pages that cannot be skipped ignore the button. For example, a page opened at 10.0 with
		// minShowTime 1 accepts a click only after 11.0.
		if(slides[curPage].canBeSkipped && curPageOpenTime + slides[curPage].minShowTime < Time.time)
		{
			NextPage();
		}
	}
}
