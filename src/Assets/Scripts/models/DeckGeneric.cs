using System;
using System.Collections.Generic;

/// <summary>
/// Saved entries are laid out as prefix+"Count" followed by one key per card, prefix+"0",
/// prefix+"1" and so on. The count key never collides with a numbered key.
/// </summary>
public class InventoryDeck : DeckGeneric<InventoryItem> , ISaveLoadWithPrefix	
{
	protected const string kCountPrefix	= "Count";

	
	/* Ctor to make an empty deck
	 */
	public InventoryDeck() : base()
	{}

	/* draws the card with the given id, refilling the deck once if it isn't found
	 */
	public InventoryItem DrawCard( InventoryItem.InventoryID idToFind ){
		InventoryItem selectedCard = null;
		foreach( InventoryItem c in cards ){			
			if( c.ID == idToFind ){
				selectedCard = c;
				break;
			}				
		}					

		// When the card is missing, the empty event fires once and the search runs again. A second
		// miss logs and returns null without removing anything.
		if( selectedCard == null ){
			FireEmptyEvent();
			
			foreach( InventoryItem c in cards ){			
				if( c.ID == idToFind ){
					selectedCard = c;
					break;
				}				
			}					
			if( selectedCard == null ){
				UnityEngine.Debug.LogError("InventoryDeck.DrawCard("+idToFind+"): Unable to find this id in the deck");
				return null;
			}
		}
		
		cards.Remove( selectedCard );	
		
		// Fires only when the draw takes the last card, not when a draw is attempted on an already
		// empty deck.
		if( cards.Count <= 0 ){
			FireBecameEmptyEvent();
		}
		
		return selectedCard;		
	}
	
	/* Save the card count and the id of each card under the given prefix.
	*/
	public bool Save( string prefix ){		
		
		// For example, with prefix "Deck" and two cards, this stores DeckCount=2, Deck0 and Deck1.
		SaveLoadController.Instance.SetInt( prefix+kCountPrefix , cards.Count );	
		
		int i = 0;
		foreach( InventoryItem c in cards ){
			SaveLoadController.Instance.SetInt( prefix+i , (int)c.ID );	
			++i;
		}
			
		return true;
	}
	
	/* Load the cards saved under the given prefix, returns false if a card is not available.
	 */
	public bool Load( string prefix ){		
		//simple load
		EmptyDeck();
		int count = SaveLoadController.Instance.GetInt( prefix+kCountPrefix , 0 );
		InventoryItem.InventoryID invid = InventoryItem.InventoryID.Invalid;
		InventoryItem newItem = null;
		for( int i = 0; i < count ; ++i ){
			invid = InventoryItem.InventoryID.Invalid;
			newItem = null;
			invid = (InventoryItem.InventoryID)SaveLoadController.Instance.GetInt( prefix+i , 0 );
			if( IAPManager.Instance.IsInventoryAvailable( invid ) == false ){
				return false;
			}
			// An id that reads as 0, including from a missing key, is skipped. A card ModelFactory
			// cannot create is also skipped, so the deck can end up with fewer cards than count.
			if( (int)invid != 0 ){
				newItem = ModelFactory.CreateInventoryItem( invid );
				if( newItem != null ){
					cards.Add( newItem );
				}
			}			
		}

		CleanupSaveFile( prefix, count );
		return true;
	}
	
	/* wipe out extra items in save files, so they don't mess anything up 
	 */
	public void CleanupSaveFile( string deckPrefix, int numCards ){
		//clean up artifacts	
		for( int i = numCards; i < 1000; ++i){
			if( SaveLoadController.Instance.HasKey( deckPrefix+i ) ){
				SaveLoadController.Instance.DeleteKey( deckPrefix+i );
			}
		}
	}
	
}
