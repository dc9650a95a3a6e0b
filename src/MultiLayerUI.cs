/*
 * Toggle handlers that switch EasyTouch's auto-select and picked-object auto-update, and set or
 * clear layers 8, 9 and 10 in its 3D pickable layer mask.
 */
using UnityEngine;

public class MultiLayerUI : MonoBehaviour
{		
	public void SetAutoSelect(bool value){
		EasyTouch.SetEnableAutoSelect( value );
	}
	
	public void SetAutoUpdate(bool value){
		EasyTouch.SetAutoUpdatePickedObject( value );
	}
	
	public void Layer1(bool value){
		LayerMask tmpLayer = EasyTouch.Get3DPickableLayer();
		if( value ){
			tmpLayer |= 1 << 8;
		}
		else{
			// Clears the bit by De Morgan: ~(~mask | bit) equals mask & ~bit, so a mask with bits
			// 0 and 8 set (0x101) becomes 0x001 and the other layers are kept.
			tmpLayer = ~tmpLayer;
			tmpLayer = ~(tmpLayer | 1 << 8);
		}
		EasyTouch.Set3DPickableLayer( tmpLayer );
	}
	
	public void Layer2(bool value){
		LayerMask tmpLayer = EasyTouch.Get3DPickableLayer();
		if( value ){
			tmpLayer |= 1 << 9;
		}
		else{
			tmpLayer = ~tmpLayer;
			tmpLayer = ~(tmpLayer | 1 << 9);
		}
		EasyTouch.Set3DPickableLayer( tmpLayer );
	}
	
	public void Layer3(bool value){
		LayerMask tmpLayer = EasyTouch.Get3DPickableLayer();
		if( value ){
			tmpLayer |= 1 << 10;
		}
		else{
			tmpLayer = ~tmpLayer;
			tmpLayer = ~(tmpLayer | 1 << 10);
		}
		EasyTouch.Set3DPickableLayer( tmpLayer );
	}
}
