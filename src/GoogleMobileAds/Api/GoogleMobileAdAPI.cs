/*
 * Defines two int-backed enums: screen anchor positions for ads and three gender values.
 */
using UnityEngine;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api
{
	public enum AdPosition : int
	{
		Top,
		Bottom,
		TopLeft,
		TopRight,
		BottomLeft,
		BottomRight
	}
	public enum Gender : int
	{
		Unknown,
		Male,
		Female,
		
	}
	

}
