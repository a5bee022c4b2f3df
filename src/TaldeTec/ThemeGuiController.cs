/*
 * Turns a line's DTO into a flat list of view rows. GetLineInfo fetches the line through
 * LineService at most once per id while results are non-null, caches them in LineInfoDtoMap and
 * rebuilds Data from the cache. Data holds a main-info row at index 0, a row without info at index
 * 1, then one site row per site from index 2.
 */
using System;
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using UnityEngine;
using uFrame.MVVM.Services;
using uFrame.Attributes;
using uFrame.Kernel;
using uFrame.IOC;
using UniRx;

namespace TaldeTec
{
    public class ThemeGuiController : ThemeGuiControllerBase
	{
		[Inject]
		public LineService LineService { get; set; }

		private Dictionary<int,LineInfoDto> LineInfoDtoMap = new Dictionary<int, LineInfoDto>();
		
		public List<LineInfoViewData> Data { get; private set; } = new List<LineInfoViewData>();
		/// <summary>
		/// Joins the names inside each array with "、" and no separator after that array's last
		/// name, so places A and B with no public places give "A、B". Both arrays must be non-null,
		/// as their Length is read.
		/// </summary>
		private string GetPlaceNamesTogether(LineSitePlace[] places, LineSitePublicPlace[] publicPlace)
		{
			var s = "";
			for (var index = 0; index < places.Length; index++)
			{
				s += places[index].name+(index==places.Length-1?"":"、");

			}
			
			for (var index = 0; index < publicPlace.Length; index++)
			{
				s += publicPlace[index].name+(index==publicPlace.Length-1?"":"、");
			}


			if (s.Length > 0)
			{
				s.Remove(s.Length-1);
			}

			return s;
		}
		
		/// <summary>
		/// One row of Data; index records its position, and which info field is set depends on that
		/// position.
		/// </summary>
		public class LineInfoViewData
		{
			public int index;
			public LineMainInfo lineInfoMainInfo;
			public LineSiteInfo lineInfoSiteInfo;
		}
		
		public class LineMainInfo
		{
			public string name;
			public string playTime;
			public string intro;
			public string image;
		}
		
		public class LineSiteInfo
		{
			public bool isLastOne;
			public int order;
			public string name;
			public string intro;
			public string image;
			public string playtime;
			public string placeNameCollection;
			public bool isOpen;
			public Vector2 OpenSize;
		}
		
		public async Task GetLineInfo(int lineId)
		{
			// A null result is not cached, so the next call for that id asks LineService again.
			if (!LineInfoDtoMap.ContainsKey(lineId))
			{
				var r = await LineService.GetLineInfo(lineId);
				if (r != null)
				{
					LineInfoDtoMap.Add(lineId,r);
				}
			}

			// Data is cleared even when the line could not be loaded, leaving it empty in that
			// case.
			Data.Clear();
			if (LineInfoDtoMap.ContainsKey(lineId))
			{
				var l = LineInfoDtoMap[lineId];
				
				Data.Add(new LineInfoViewData()
				{
					index = 0,
					lineInfoMainInfo = new LineMainInfo()
					{
						name = l.name,
						intro = l.intro,
						image = l.image,
						playTime =l.playtime
					}
				});
				
				// This row sets only index, so both info fields stay null.
				Data.Add(new LineInfoViewData()
				{
					index = 1,
				});
				
			
				
				// Example: three sites give rows 2, 3 and 4, and only row 4 has isLastOne true.
				// l.sites must be non-null.
				for (var index = 0; index < l.sites.Length; index++)
				{
					var e = l.sites[index];
					var d = new LineInfoViewData()
					{
						index = 2+index,
						lineInfoSiteInfo = new LineSiteInfo()
						{
							isLastOne = index == l.sites.Length-1,
							order = e.order,
							name = e.name,
							image = e.image,
							playtime = e.playtime,
							intro = e.intro,
						}
					};
					d.lineInfoSiteInfo.placeNameCollection = GetPlaceNamesTogether(l.sites[index].places, l.sites[index].public_places);
					Data.Add(d);
				}
			}
		}
	
	}
}
