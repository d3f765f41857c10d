/*
 * Builds a filtered list of the player's generals. Each set bit in State_Filter excludes one
 * group: active generals, manor generals, assist generals, the current general, or generals with
 * MP 0. Quality_Filter then keeps only generals whose rank bit is set. The masks and
 * currentGeneral come from the constructors or are reset by clearFilter, and getFilterGeneralList
 * applies the state filters and then the quality filter to the list from Player.Instance.
 */
using UnityEngine;
using System.Collections.Generic;

public class GeneralFilter
{
	/// <summary>
	/// Quality bits are 1 &lt;&lt; rank, so rank 1 maps to Quality_white and rank 6 maps to
	/// Quality_red. A value of 0 turns quality filtering off.
	/// </summary>
	public const uint Quality_All = 0;
	public const uint Quality_white = 2;
	public const uint Quality_green = 4;
	public const uint Quality_blue = 8;
	public const uint Quality_purple = 16;
	public const uint Quality_orange = 32;
	public const uint Quality_red = 64;
	public uint Quality_Filter;

	/// <summary>
	/// Each state bit marks a group to exclude, so 0 excludes nothing.
	/// </summary>
	public const uint State_All = 0;
	public const uint State_Active = 1;
	public const uint State_Manor = 2;
	public const uint State_Assist = 4;
	public const uint State_Current = 8;
	public const uint State_Material = 16;
	public uint State_Filter;
	public PlayerGeneral currentGeneral;
	
	/// <summary>
	/// Starts with no filters and no current general.
	/// </summary>
	public GeneralFilter()
	{
		clearFilter();
	}
	
	public GeneralFilter(uint _QualityFilter , uint _StateFilter , PlayerGeneral _CurrGeneral)
	{
		Quality_Filter = _QualityFilter;
		State_Filter = _StateFilter;
		currentGeneral = _CurrGeneral;
	}

	public void clearFilter()
	{
		Quality_Filter = 0;
		State_Filter = 0;
		currentGeneral = null;
	}
	
	public List<PlayerGeneral> getFilterGeneralList()
	{
		List<PlayerGeneral> genList = Player.Instance.getGeneralArray();
		
		// state filter
		if((State_Filter & State_Active) != 0)
		{
			List<PlayerGeneral> activeGene = Player.Instance.getActiveGeneralArray();
			for(int i = 0; i < activeGene.Count; i++)
			{
				PlayerGeneral general = activeGene[i];
				if(general != null)
				{
					genList.Remove(general);
				}
			}
		}
		if((State_Filter & State_Manor) != 0) 
		{	
			List<PlayerGeneral> manorGene = Player.Instance.playerManor.getManorGeneralList();
			for(int i = 0; i < manorGene.Count; i++)
			{
				PlayerGeneral general = manorGene[i];
				if(general != null)
				{
					genList.Remove(general);
				}
			}
		}
		if((State_Filter & State_Assist) != 0) 
		{
			// Decrementing i after RemoveAt re-checks the element that shifted into slot i, so
			// adjacent matches are not skipped.
			for(int i = 0; i < genList.Count; i++)
			{
				PlayerGeneral general = genList[i];
				if(general != null)
				{
					if(general.isAssistGeneral())
					{
						genList.RemoveAt(i);
						i--;
					}
				}
			}
		}
		if((State_Filter & State_Current) != 0) 
		{
			// The current general is removed only when one was supplied.
			if(currentGeneral != null)
			{
				genList.Remove(currentGeneral);
			}
		}
		if((State_Filter & State_Material) != 0) 
		{
			for(int i = 0; i < genList.Count; i++)
			{
				PlayerGeneral general = genList[i];
				if(general != null)
				{
					if(general.generalInfo != null && general.generalInfo.MP == 0) // no use for material
					{
						genList.RemoveAt(i);
						i--;
					}
				}
			}
		}
		
		// quality filter
		if(Quality_Filter != Quality_All)
		{
			for(int i = 0; i < genList.Count; i++) 
			{
				PlayerGeneral general = genList[i];
				// Generals without generalInfo stay in the result because they have no rank to
				// test.
				if(general == null || general.generalInfo == null)
				{
					continue;
				}

				// Example: a Quality_Filter of 24 (blue | purple) keeps Rank 3 (8) and Rank 4 (16)
				// but removes Rank 2, since 24 & 4 is 0.
				if((Quality_Filter & ( 1 << general.generalInfo.Rank) ) == 0)
				{
					genList.RemoveAt(i);
					i--;
				}
			}
		}

			
		return genList;
	}
}
