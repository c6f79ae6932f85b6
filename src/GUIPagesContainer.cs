/*
 * Horizontal pager. Each page's children sit at x = pageWidth × page index, and the container
 * slides to x = -pageWidth × current page. SetupWithCameraAndUIRoot must come before objects are
 * added, since positions use pageWidth. Objects are appended one per page or in grids of several
 * pages, raising totalPages. Drag events from GUIPagesTouchNavigation make the container follow
 * the finger and, on release, go to the next or previous page or snap back. Each navigation raises
 * pageChanged.
 */
using UnityEngine;
using System.Collections.Generic;

public class GUIPagesContainer : MonoBehaviour
{
	#region Public Properties

	public iTween.EaseType easing = iTween.EaseType.easeOutBack;
	public float pageChangeAnimationDuration = 0.7f;
	public GUIPagesTouchNavigation touchNavigator;
	public AudioClip pageNavigationSound;

	#endregion

	#region Private Properties

	private int pageWidth;
	private float screenToUIRatio = 1.0f;
	private int currentPageIndex;
	private int totalPages;
	private bool scrollingBlocked;

	#endregion

	#region Initialisation

	void Start()
	{
		CreateEventListeners();
	}

	void OnDestroy()
	{
		RemoveEventListeners();
	}

	#endregion

	#region Public Methods

	/// <summary>
	/// The ratio converts screen pixels into NGUI units. One page is one screen width in those
	/// units.
	/// </summary>
	public void SetupWithCameraAndUIRoot(Camera camera, UIRoot ngui)
	{
		screenToUIRatio = (ngui != null) ? ngui.activeHeight / camera.pixelHeight : 1;
		pageWidth = (int)(camera.pixelWidth * screenToUIRatio);
	}

	public void NextPage()
	{
		NavigateToPage(currentPageIndex + 1);
	}

	public void PreviousPage()
	{
		NavigateToPage(currentPageIndex - 1);
	}

	public void BlockScrolling()
	{
		scrollingBlocked = true;
	}

	public void UnblockScrolling()
	{
		scrollingBlocked = false;
	}

	/// <summary>
	/// An index outside 0 to totalPages - 1 keeps the current page, so the container just returns
	/// to it. pageChanged is still raised in that case. The sound plays only for an animated move
	/// to a different page.
	/// </summary>
	public void NavigateToPage(int page, bool useAnimation = true)
	{

		if (page >= 0 && page < totalPages)
		{
			if (page != currentPageIndex && pageNavigationSound != null && useAnimation)
			{
				BPAudioManager.Instance.PlaySound(pageNavigationSound);
			}
			
			currentPageIndex = page;
		}

		if (useAnimation)
		{
			TweenToPosition(GetPositionForCurrentPage());
		}
		else
		{
			gameObject.transform.localPosition = GetPositionForCurrentPage();
		}

		if (pageChanged != null)
		{
			pageChanged(currentPageIndex);
		}

	}

	private void TweenToPosition(Vector3 position)
	{
		var tweenArguments = iTween.Hash(
			iTweenParameters.position, position, 
			iTweenParameters.islocal, true,
			iTweenParameters.easetype, easing,
			iTweenParameters.time, pageChangeAnimationDuration);

		iTween.MoveTo(gameObject, tweenArguments);	
	}

	
	private void ReturnToCurrentPage()
	{
		TweenToPosition( GetPositionForCurrentPage() );
	}
	
	
	
	public bool IsCurrentPageLast()
	{
		return (currentPageIndex == totalPages - 1);
	}
	
	public bool IsCurrentPageFirst()
	{
		return (currentPageIndex == 0);
	}

	public int GetCurrentPageIndex()
	{
		return currentPageIndex;
	}

	/// <summary>
	/// Keeps y and z and moves only x. For example, a width of 1024 on page 2 gives x = -2048.
	/// </summary>
	private Vector3 GetPositionForCurrentPage()
	{
		Vector3 position = transform.localPosition;
		position.x = -pageWidth * currentPageIndex;

		return position;
	}

	/// <summary>
	/// Returns the page of the first child with a matching ID, or 0 when none matches.
	/// </summary>
	public int GetPageIndexForObjectWithID(int objectID)
	{
		GUIPageObjectWithID[] objects = GetComponentsInChildren<GUIPageObjectWithID>();

		foreach (GUIPageObjectWithID someObject in objects)
		{
			if (someObject.GetID() == objectID)
			{
				return someObject.GetPageIndex();
			}
		}
		
		return 0;
	}

	/// <summary>
	/// The grid starts after the existing pages, and the return value is the new total.
	/// </summary>
	public int AddThumbnails(List<GUIPageObjectWithID> thumbnails, ThumbnailsGridSettings settings)
	{
		totalPages += PositionObjectsWithSettings(thumbnails, settings, pageWidth, totalPages);
		return totalPages;
	}

	public int AddCard(GUILevelPackCard card)
	{
		return AddGameObject(card);
	}

	/// <summary>
	/// A single object gets its own page, centred at that page's origin.
	/// </summary>
	public int AddGameObject(GUIPageObjectWithID pageObject)
	{
		pageObject.transform.localPosition = Vector3.right * pageWidth * totalPages;
		pageObject.SetPageIndex(totalPages);
		totalPages++;

		return totalPages;
	}

	/// <summary>
	/// Fills rows left to right, then top to bottom, and starts a new page after rows × columns
	/// objects. The grid is centred on the page. With 4 columns spaced 100 apart, the x offsets are
	/// -150, -50, 50 and 150. With 2 rows, the y offsets are 50 and -50. Eight objects in a 2×4
	/// grid return 1, nine return 2, and none return 0.
	/// </summary>
	public static int PositionObjectsWithSettings(List<GUIPageObjectWithID> objects, ThumbnailsGridSettings settings, int pageWidth = 0, int pagesShift = 0)
	{
		int row = 0;
		int column = 0;
		int currentPage = 1;

		foreach (GUIPageObjectWithID someObject in objects)
		{
			Vector3 pageOffset = Vector3.right * pageWidth * (currentPage - 1) + Vector3.right * pageWidth * pagesShift;

			someObject.transform.localPosition = pageOffset +
					new Vector3(
						column * settings.spaceHorizontal - settings.spaceHorizontal * (settings.columns - 1) * 0.5f + settings.shiftHorizontal, 
						-row * settings.spaceVertical + settings.spaceVertical * (settings.rows - 1) *0.5f + settings.shiftVertical, 
						0
					);

			// The page the object is placed on, pagesShift included.
			someObject.SetPageIndex(currentPage - 1 + pagesShift);


			column++;
			
			if (column >= settings.columns)
			{
				row++;
				column = 0;
				
				if (row >= settings.rows)
				{
					currentPage++;
					row = 0;
				}
			}
		}
		
		// A page the last row wrapped onto (or no objects) holds nothing and is not counted.
		return (row == 0 && column == 0) ? currentPage - 1 : currentPage;
	}
	#endregion

	#region Private Methods

	private void CreateEventListeners()
	{
		if (touchNavigator != null)
		{
			touchNavigator.startDrag += StartDragHandler;
			touchNavigator.stopDrag += StopDragHandler;
			touchNavigator.drag += DragHandler;
		}
	}

	private void RemoveEventListeners()
	{
		if (touchNavigator != null)
		{
			touchNavigator.startDrag -= StartDragHandler;
			touchNavigator.stopDrag -= StopDragHandler;
			touchNavigator.drag -= DragHandler;
		}
	}

	private void StartDragHandler()
	{

	}

	/// <summary>
	/// While scrolling is blocked, the container is left where it is and does not snap back. A drag
	/// of at least one third of the screen width turns the page. Bounds are left to NavigateToPage.
	/// </summary>
	private void StopDragHandler()
	{		
		if (scrollingBlocked)
		{
			return;
		}

		if (touchNavigator.HadDraggedOneThirdScreen())
		{
			switch (touchNavigator.GetDragDirection())
			{
				case TouchNavigationDragDirection.Right:
					PreviousPage();
					break;

				case TouchNavigationDragDirection.Left:
				default:
					NextPage();
					break;
			}
		}
		else
		{
			ReturnToCurrentPage();
		}
	}

	/// <summary>
	/// The eased drag distance, in screen pixels, is scaled into UI units and added to the resting
	/// position of the current page.
	/// </summary>
	private void DragHandler(Vector2 distance)
	{
		if (!scrollingBlocked)
		{
			transform.localPosition = GetPositionForCurrentPage() + Vector3.right * distance.x * screenToUIRatio;
		}
	}
	#endregion
	public event GUIPagesContainerEventPageChanged pageChanged;

}

public delegate void GUIPagesContainerEventPageChanged(int pageIndex);
