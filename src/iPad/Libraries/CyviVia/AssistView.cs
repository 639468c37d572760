/*
 * One investigator icon that can receive a die during an assist. LoadModel swaps the sprite for a
 * mesh drawn with the given material, sets the drop handler and decides whether drops are allowed.
 * Assisted plays a sparkle burst and a sound, tints the mesh and hides the drop icon. Cancel
 * clears the tint and reopens drops. Clicked raises Tapped, which AssistParentView forwards.
 */
using UnityEngine;

public class AssistView : MonoBehaviour {
	public delegate void TapDelegate(AssistView tappedView);
	public event TapDelegate Tapped = delegate{};
	
	public GameObject prefabSparkleBlast;
	
	public DieDropTargetView dropTargetView;
	protected Investigator modelInvestigator;

	public Investigator Model {
		get {
			return modelInvestigator;
		}
	}

	public void LoadModel(bool isAble, Investigator toLoad, Material matIcon, DieDropTargetView.HandleDropDelegate dropDelegateMethod) {
		modelInvestigator = toLoad;
		
		dropTargetView.imageIcon.Hide( true );
		
		dropTargetView.meshIcon.gameObject.SetActive( true );
		// The material is assigned as shared, so texture changes made to it by AssistParentView
		// show on this mesh without copying.
		dropTargetView.meshIcon.GetComponent<Renderer>().sharedMaterial = matIcon;
		
		dropTargetView.SetupDropTarget(dropDelegateMethod);
		dropTargetView.DropsAllowed = isAble;
	}
	
	public void Assisted() {
		if( dropTargetView.imageIcon != null ) {
			// The burst goes at the sprite icon if one exists, otherwise at the mesh icon.
			SparkleBlastView.CreateSparkleBlast(prefabSparkleBlast, DieView.GetColorForDieState( Die.DieType.Green, Die.DieState.Focused ), dropTargetView.imageIcon.transform.position);
		}
		else if( dropTargetView.meshIcon != null ) {
			SparkleBlastView.CreateSparkleBlast(prefabSparkleBlast, DieView.GetColorForDieState( Die.DieType.Green, Die.DieState.Focused ), dropTargetView.meshIcon.transform.position);
		}
		
		// Tints the icon with the held-die colour; Cancel sets it back to white.
		dropTargetView.SetMeshVertexColor( DieView.colorHeldTint );
		
		if( dropTargetView.imageDropIcon != null ) {
			dropTargetView.imageDropIcon.Hide( true );
		}
		
		AudioManager.Instance.PlaySFx( AudioManager.Instance.locationPlayGlyphAssisted );
	}

	public void Cancel() {
		dropTargetView.SetMeshVertexColor( new Color( 1, 1, 1, 1 ) );
		dropTargetView.DropsAllowed = true;
	}

	public void Clicked() {
		Tapped(this);
	}

	protected void StartColorChange(Color toChangeTo) {

	}
}
