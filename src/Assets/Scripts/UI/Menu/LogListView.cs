/*
 * Fills a scroll list with one item per string, creating each item from a prefab and writing the
 * string into its label. When no list is given, a placeholder list of identical strings is built
 * and shown instead.
 */
using UnityEngine;
using System.Collections.Generic;

public class LogListView : MonoBehaviour
{
	public UIScrollList scrollList;
	
	public GameObject itemPrefab;
	
	protected List<string> sampleList;
	
	public void PopulateList(List<string> entries) {
		if(entries == null) {
			CreateSampleData();
		} else {
			sampleList = entries;
		}
		
		// Setting sharedMaterial colours the material asset itself, so every renderer sharing it
		// turns red, not just this item.
		foreach(string pair in sampleList){
            UIListItem thisItem = scrollList.CreateItem(itemPrefab);
			thisItem.GetComponent<Renderer>().sharedMaterial.color = Color.red;
			thisItem.GetComponent<LogItemView>().textLabel.Text = pair;
		}
	}
	
	protected void CreateSampleData() {
		sampleList = new List<string>();
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
		sampleList.Add("Menu item");
	}
}
