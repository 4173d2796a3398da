/*
 * Returns a new AnimationCurve whose key tangents equal the slopes of straight lines to the
 * neighbouring keys, so the curve runs linearly between keys.
 */
using UnityEngine;
using System;

[System.Serializable]
public class animation_curve_math_class 
{

    public animation_curve_math_class() {}
   


    public virtual AnimationCurve  set_curve_linear(AnimationCurve curve)
{

	// Keys are copied into a new curve, so the input curve stays unchanged.
	AnimationCurve outcurve = new AnimationCurve();
	
	for(int i = 0; i < curve.keys.Length; i = i + 1)
{

		float in_in = 0;
		float in_out = 0;
		
		bool doin = false;
		bool doout = false;
		
		Vector2 prev_pos;
		prev_pos = new Vector2();
		
		Vector2 current_pos;
		current_pos = new Vector2();
		
		Vector2 the_delta;
		the_delta = new Vector2();
		
		Keyframe current_frame = curve[i];
		
		// The first key's in-tangent and the last key's out-tangent stay 0; a single-key curve
		// gets 0 for both.
		if(i == 0){
			in_in = 0;
			doin = true;
		}
		
		if(i == (curve.keys.Length - 1)){
			in_out = 0;
			doout = true;
		}
		
		if(doin == false){
			prev_pos.x = curve.keys[i-1].time;
			prev_pos.y = curve.keys[i-1].value;
			
			current_pos.x = curve.keys[i].time;
			current_pos.y = curve.keys[i].value;
			
			the_delta = current_pos - prev_pos;
			// Slope from the previous key: keys at (0,0) and (2,4) give 2, which also becomes the
			// previous key's out-tangent.
			in_in = the_delta.y / the_delta.x;
		}
		
		if(doout == false){
			prev_pos.x = curve.keys[i].time;
			prev_pos.y = curve.keys[i].value;
			
			current_pos.x = curve.keys[i+1].time;
			current_pos.y = curve.keys[i+1].value;
			
			the_delta = current_pos - prev_pos;
			in_out = the_delta.y / the_delta.x;
		}
		
		current_frame.inTangent = in_in;
		current_frame.outTangent = in_out;
		
		outcurve.AddKey(current_frame);
		
	}

	return outcurve;
}


}
