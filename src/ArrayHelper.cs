using System.Collections.Generic;
using System.Collections;
using UnityEngine;

public class ArrayHelper : MonoBehaviour {

	/// <summary>
	/// Sorts the list in place by name, ascending and case-insensitive, and returns the same list
	/// object, so the caller's list is changed.
	/// </summary>
	public static List<Transform> SortTransformsList(List<Transform> arrayList){

		//sort transforms
		for (int i = 0; i < arrayList.Count-1; i++) {

			for (int i2 = i + 1; i2 < arrayList.Count; i2++) {					
				if(string.Compare( arrayList[i].name, arrayList[i2].name, true) > 0 ) {
					Transform temp = arrayList[ i2 ];
					arrayList[ i2 ] = arrayList[ i ];
					arrayList[ i ] = temp;
				}
			}
		}

		return arrayList;
	}
	
	/// <summary>
	/// The same in-place name sort for textures; it returns the list it was given.
	/// </summary>
	public static List<Texture2D> SortTexturesList(List<Texture2D> arrayList){
		
		//sort texture2Ds
		for (int i = 0; i < arrayList.Count-1; i++) {
			
			for (int i2 = i + 1; i2 < arrayList.Count; i2++) {					
				if(string.Compare( arrayList[i].name, arrayList[i2].name, true) > 0 ) {
					Texture2D temp = arrayList[ i2 ];
					arrayList[ i2 ] = arrayList[ i ];
					arrayList[ i ] = temp;
				}
			}
		}
		
		return arrayList;
	}

	/// <summary>
	/// Every element must be a Transform, or the cast throws InvalidCastException.
	/// </summary>
	public static ArrayList SortTransformsArrayList(ArrayList arrayList){

		//sort transforms
		for (int i = 0; i < arrayList.Count-1; i++) {

			for (int i2 = i + 1; i2 < arrayList.Count; i2++) {					
				if(string.Compare( ((Transform) arrayList[i]).name, ((Transform) arrayList[i2]).name, true) > 0 ) {
					Transform temp = ( Transform ) arrayList[ i2 ];
					arrayList[ i2 ] = arrayList[ i ];
					arrayList[ i ] = temp;
				}
			}
		}

		return arrayList;
	}
	
	/// <summary>
	/// Shuffles in place and returns the same array; each index is swapped with a random index
	/// at or after it, so every order is equally likely.
	/// </summary>
	public static T[] ShuffleArray<T>(T[] genericArray){

		int itemToSwapPosition = 0;

		for (int i = 0; i < genericArray.Length; i++) {

			// Both arguments are ints, so the int overload is used and its exclusive max keeps the
			// index within i..Length-1.
			itemToSwapPosition = Random.Range(i, genericArray.Length);
			
			T temp = genericArray[itemToSwapPosition];
			genericArray[itemToSwapPosition] = genericArray[i];
			genericArray[i] = temp;
		}

		return genericArray;
	}

	//count the number of true entries in a boolean array
	public static int SumBoolArray(bool[] boolArray){
		int boolCount = 0;
		
		for(int i = 0 ; i < boolArray.Length ; i++){
			if( boolArray[i] == true ){
				boolCount++;
			}
		}
		
		return boolCount;
	}
}
