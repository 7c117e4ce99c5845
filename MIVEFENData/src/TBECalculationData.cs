using System;
using System.Collections.Generic;

namespace MIVEFEN.Data
{
	/// <summary>
	/// The figures the host hands a processing plug-in for one runner of a race: nRunner is the
	/// runner's index into the per-runner arrays (odds, ranks, matched amounts, BSP and Betfair prices).
	/// </summary>
	public class TBECalculationData
	{
		public TBECalculationData() { }

		public bool bAllowJoint;
		public double[] dActualBSPPlaceOdds;
		public double[] dActualBSPWinOdds;
		public double[] dBFBackOdds1;
		public double[] dBFBackOdds2;
		public double[] dBFBackOdds3;
		public double[] dBFLayOdds1;
		public double[] dBFLayOdds2;
		public double[] dBFLayOdds3;
		public double[] dBFOdds1;
		public double[] dBFOdds2;
		public double[] dBFOdds3;
		public double[] dBFPlaceOdds1;
		public double[] dBFPlaceOdds2;
		public double[] dBFPlaceOdds3;
		public double[] dBFWinOdds1;
		public double[] dBFWinOdds2;
		public double[] dBFWinOdds3;
		public double dDrifterMovement;
		public double[] dLiveOdds;
		public double[] dMatchedAmounts;
		public double[] dMatchedPercentages;
		public double[] dOdds;
		public double[] dPlaceRatios1;
		public double[] dPlaceRatios2;
		public double[] dPlaceRatios3;
		public double[] dProjBSPPlaceOdds;
		public double[] dProjBSPWinOdds;
		public double[] dRankOdds;
		public double[] dRatios1;
		public double[] dRatios2;
		public double[] dRatios3;
		public double dSnap1Odds;
		public double dSnap2Odds;
		public double dSteamerMovement;
		public double dTotalMatched;
		public double[] dWinRatios1;
		public double[] dWinRatios2;
		public double[] dWinRatios3;
		public int[] nBFIndex;
		public int[] nLastRank;
		public int[] nRank;
		public long[] nRating;
		public int nRunner;
		public long[] nRunnerID;
		public string sSelectionName;
	}
}
