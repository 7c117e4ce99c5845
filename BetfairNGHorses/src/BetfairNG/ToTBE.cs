using System;
using System.Collections.Generic;
using System.Linq;
using PelmeLin;

namespace BetfairNG
{
    // Converters from the exchange's records into the program's own (PelmeLin TBE*). Each one
    // gives null for a null record.

    public partial class MarketCatalogue
    {
        /// <summary>
        /// A catalogue record carries no live state, so the market is always given OPEN here. Live
        /// status, the in-play flag and prices arrive only through MarketBook.ToTBEMarket.
        /// </summary>
        public static TBEMarket ToTBEMarket(MarketCatalogue mc)
        {
            if (mc == null) return null;

            TBEMarket market = new TBEMarket();
            market.MarketId = mc.MarketId;
            market.MarketName = mc.MarketName;
            market.Status = TBEMarketStatus.OPEN;
            // Description is optional in the reply. Without it, the type, start times, base rate
            // and the four flags keep TBEMarket's defaults, so a default start time means the
            // description was absent.
            if (mc.Description != null)
            {
                market.MarketType = TelteDex.Utils.GetMarketType(mc.Description.MarketType);
                market.UTCStartTime = mc.Description.MarketTime;
                // ToLocalTime uses this machine's time zone at the moment of conversion. The same
                // record converted on machines in different zones gives different local times.
                market.LocalStartTime = mc.Description.MarketTime.ToLocalTime();
                market.MarketBaseRate = mc.Description.MarketBaseRate;
                market.IsBSPMarket = mc.Description.IsBspMarket;
                market.IsDiscountAllowed = mc.Description.IsDiscountAllowed;
                market.IsPersistenceEnabled = mc.Description.IsPersistenceEnabled;
                market.IsTurnInPlayEnabled = mc.Description.IsTurnInPlayEnabled;
            }
            if (mc.Event != null)
            {
                market.EventId = mc.Event.Id;
                market.EventName = mc.Event.Name;
                market.Venue = mc.Event.Venue;
                // Course and Venue both take the raw exchange venue here. CreateMarket normalises
                // horse racing venues and uses the event name for other sports, so the two paths
                // can give different values for the same market.
                market.Course = mc.Event.Venue;
            }
            if (mc.EventType != null) market.EventType = mc.EventType.Id;
            market.Runners = RunnerCatalog.ToTBERunner(mc.Runners);
            // A null runner list gives null Runners and a count of 0. An empty list gives an empty
            // Runners list, also counted as 0.
            market.NumberOfRunners = market.Runners == null ? 0 : market.Runners.Count;
            // Every catalogue runner is converted with ACTIVE status, so all of them count as
            // active until a price refresh brings the exchange's own counts.
            market.NumberOfActiveRunners = market.NumberOfRunners;
            return market;
        }
    }

    public partial class RunnerCatalog
    {
        public static List<TBERunner> ToTBERunner(List<RunnerCatalog> runners)
        {
            // Null in gives null out, and an empty list gives an empty list. Runner order is kept.
            if (runners == null) return null;

            // Only catalogue runners carry a name, sort priority and metadata. Runners built from
            // a book leave those unset.
            return runners.Select(r => new TBERunner { SelectionId = r.SelectionId, SelectionName = r.RunnerName, SortPriority = r.SortPriority, MetaData = r.Metadata, Status = TBERunnerStatus.ACTIVE }).ToList();
        }
    }

    public partial class MarketBook
    {
        public static TBEMarket ToTBEMarket(MarketBook mb)
        {
            if (mb == null) return null;

            TBEMarket market = new TBEMarket();
            market.MarketId = mb.MarketId;
            // Status is matched by name through Conversion.Names. A name with no counterpart gives
            // INACTIVE rather than throwing.
            market.Status = Conversion.Names.To(mb.Status, TBEMarketStatus.INACTIVE);
            market.IsInplay = mb.IsInplay;
            market.IsMarketDataDelayed = mb.IsMarketDataDelayed;
            market.IsBspReconciled = mb.IsBspReconciled;
            market.BetDelay = mb.BetDelay;
            market.NumberOfWinners = mb.NumberOfWinners;
            market.NumberOfRunners = mb.NumberOfRunners;
            market.NumberOfActiveRunners = mb.NumberOfActiveRunners;
            market.TotalMatched = mb.TotalMatched;
            market.TotalAvailable = mb.TotalAvailable;
            market.LastMatchTime = mb.LastMatchTime;
            market.Version = mb.Version;
            // A null runner list stays null rather than becoming empty, so a refresh that copies
            // Runners can leave a market with none. Each entry must be non-null, because
            // ToTBERunner reads it without a check.
            market.Runners = mb.Runners == null ? null : mb.Runners.Select(ToTBERunner).ToList();
            return market;
        }

        private static TBERunner ToTBERunner(Runner r)
        {
            TBERunner runner = new TBERunner();
            runner.SelectionId = r.SelectionId;
            // An unrecognised runner status falls back to ACTIVE, not to a removed state.
            runner.Status = Conversion.Names.To(r.Status, TBERunnerStatus.ACTIVE);
            // The exchange's AdjustmentFactor is stored under the program's name, ReductionFactor.
            runner.ReductionFactor = r.AdjustmentFactor;
            runner.LastPriceTraded = r.LastPriceTraded;
            runner.TotalMatched = r.TotalMatched;
            runner.RemovalDate = r.RemovalDate;
            if (r.ExchangePrices != null)
            {
                // Each side is converted on its own. A missing side gives null, not an empty list.
                runner.Prices = new MIVEFENExchangePrices { BackPrices = ToTBE(r.ExchangePrices.AvailableToBack), LayPrices = ToTBE(r.ExchangePrices.AvailableToLay) };
            }
            if (r.StartingPrices != null)
            {
                // Missing starting prices become 0, so 0 here means the exchange sent no value.
                runner.StartingPrices = new MIVEFENStartingPrices { NearPrice = r.StartingPrices.NearPrice ?? 0, FarPrice = r.StartingPrices.FarPrice ?? 0, ActualSP = r.StartingPrices.ActualSP ?? 0 };
            }
            // Missing order and match lists stay null. Unknown side, status and persistence names
            // fall back to Back, Order and Persist.
            runner.Orders = r.Orders == null ? null : r.Orders.Select(o => new MIVEFENOrder
            {
                BetId = o.BetId, Side = Conversion.Names.To(o.Side, TBEBetSide.Back), Status = Conversion.Names.To(o.Status, TBEOrderStatus.Order),
                PersistenceType = Conversion.Names.To(o.PersistenceType, TBEBetPersistence.Persist), Price = o.Price, Size = o.Size, BspLiability = o.BspLiability,
                PlacedDate = o.PlacedDate, AvgPriceMatched = o.AvgPriceMatched, SizeMatched = o.SizeMatched, SizeRemaining = o.SizeRemaining,
                SizeLapsed = o.SizeLapsed, SizeCancelled = o.SizeCancelled, SizeVoided = o.SizeVoided
            }).ToList();
            runner.Matches = r.Matches == null ? null : r.Matches.Select(m => new MIVEFENMatch { BetId = m.BetId, MatchId = m.MatchId, Side = Conversion.Names.To(m.Side, TBEBetSide.Back), Price = m.Price, Size = m.Size, MatchDate = m.MatchDate }).ToList();
            return runner;
        }

        private static List<MIVEFENPriceSize> ToTBE(List<PriceSize> prices)
        {
            // Price levels keep the order they were sent in, so index 0 is whatever the exchange
            // listed first.
            return prices == null ? null : prices.Select(p => new MIVEFENPriceSize { Price = p.Price, Size = p.Size }).ToList();
        }
    }

    public partial class RaceDetails
    {
        public static TBERaceDetails ToTBERaceDetails(RaceDetails rd)
        {
            if (rd == null) return null;

            // Fields are copied as they are, with no checks or defaults.
            return new TBERaceDetails { MeetingId = rd.MeetingId, RaceID = rd.RaceId, RaceStatus = rd.RaceStatus, LastUpdated = rd.LastUpdated, ResponseCode = rd.ResponseCode };
        }
    }

    public partial class AccountDetailsResponse
    {
        /// <summary>
        /// Currency (the minimum stakes) is left for the program to fill from its currency table.
        /// </summary>
        public static TBEAccountDetails ToTBEAccountDetails(AccountDetailsResponse ad)
        {
            if (ad == null) return null;

            return new TBEAccountDetails { FirstName = ad.FirstName, LastName = ad.LastName, CountryCode = ad.CountryCode, Timezone = ad.Timezone, CurrencyCode = ad.CurrencyCode, DiscountRate = ad.DiscountRate, PointsBalance = ad.PointsBalance };
        }
    }

    public partial class AccountFundsResponse
    {
        /// <summary>
        /// Missing amounts become 0, so a zero balance cannot be told apart from one the exchange
        /// did not send.
        /// </summary>
        public static TBEAccountFunds ToTBEAccountFunds(AccountFundsResponse af)
        {
            if (af == null) return null;

            // Only the exact text AUSTRALIAN maps to the AUS wallet. Any other value, null
            // included, gives the UK wallet.
            return new TBEAccountFunds
            {
                AvailableToBetBalance = af.AvailableToBetBalance ?? 0, Exposure = af.Exposure ?? 0, RetainedCommission = af.RetainedCommission ?? 0,
                ExposureLimit = af.ExposureLimit ?? 0, DiscountRate = af.DiscountRate ?? 0, PointsBalance = af.PointsBalance ?? 0,
                Wallet = af.Wallet == "AUSTRALIAN" ? TBEWallet.AUSWallet : TBEWallet.UKWallet
            };
        }
    }

    public partial class CurrentOrderSummaryReport
    {
        public static List<TBEBet> ToTBEBetList(CurrentOrderSummaryReport report)
        {
            // A null report gives null, but a report with no orders gives an empty list. Callers
            // can therefore tell no reply from no bets.
            if (report == null) return null;
            if (report.CurrentOrders == null) return new List<TBEBet>();

            // A missing PriceSize gives price and size 0. A missing matched date becomes
            // default(DateTime), 0001-01-01, which is the same value as NullDate2 in the betting
            // class.
            return report.CurrentOrders.Select(o => new TBEBet
            {
                BetId = o.BetId, MarketId = o.MarketId, SelectionId = o.SelectionId, TBEReference = o.CustomerOrderRef, CustomerStrategyRef = o.CustomerStrategyRef,
                Side = Conversion.Names.To(o.Side, TBEBetSide.Back), BetType = Conversion.Names.ToBetType(o.OrderType), Persistence = Conversion.Names.To(o.PersistenceType, TBEBetPersistence.Persist),
                OrderStatus = Conversion.Names.To(o.Status, TBEOrderStatus.Order), Price = o.PriceSize == null ? 0 : o.PriceSize.Price, Size = o.PriceSize == null ? 0 : o.PriceSize.Size,
                PlacedDate = o.PlacedDate, MatchedDate = o.MatchedDate ?? default(DateTime), AverageMatchedPrice = o.AveragePriceMatched ?? 0, SizeMatched = o.SizeMatched ?? 0,
                SizeRemaining = o.SizeRemaining ?? 0, SizeLapsed = o.SizeLapsed ?? 0, SizeCancelled = o.SizeCancelled ?? 0, SizeVoided = o.SizeVoided ?? 0
            }).ToList();
        }
    }

    public partial class ClearedOrderSummaryReport
    {
        /// <summary>
        /// Every bet gets the status it was asked for. Size is what settled plus what was
        /// cancelled; a voided, lapsed or cancelled bet has that whole size in its matching field.
        /// </summary>
        public static List<TBEBet> ToTBEBetList(TBEBetStatus status, ClearedOrderSummaryReport report)
        {
            // Same null rules as the current-order converter: a null report gives null, and
            // missing orders give an empty list.
            if (report == null) return null;
            if (report.ClearedOrders == null) return new List<TBEBet>();

            return report.ClearedOrders.Select(o =>
            {
                // Example: 5.00 settled and 2.00 cancelled give Size 7.00 and SizeCancelled 2.00.
                // Any side other than LAY, null included, becomes Back.
                TBEBet bet = new TBEBet
                {
                    BetId = o.BetId, MarketId = o.MarketId, SelectionId = o.SelectionId, TBEReference = o.CustomerOrderRef, CustomerStrategyRef = o.CustomerStrategyRef,
                    Side = o.Side == Side.LAY ? TBEBetSide.Lay : TBEBetSide.Back, BetType = o.OrderType == null ? TBEBetType.Normal : Conversion.Names.ToBetType(o.OrderType.Value),
                    Persistence = o.PersistenceType == null ? TBEBetPersistence.Persist : Conversion.Names.To(o.PersistenceType.Value, TBEBetPersistence.Persist),
                    OrderStatus = TBEOrderStatus.ExecutionComplete, BetStatus = status, Price = o.PriceRequested ?? 0, AverageMatchedPrice = o.PriceMatched ?? 0,
                    Size = (o.SizeSettled ?? 0) + (o.SizeCancelled ?? 0), SizeCancelled = o.SizeCancelled ?? 0, ProfitLoss = o.Profit ?? 0,
                    PlacedDate = o.PlacedDate ?? default(DateTime), MatchedDate = o.LastMatchedDate ?? default(DateTime), SettledDate = o.SettledDate ?? default(DateTime)
                };
                // Only the four statuses used by the cleared-bet queries are handled. Any other
                // status leaves SizeMatched, SizeVoided and SizeLapsed at 0 and BetMatchedStatus
                // at its default.
                switch (status)
                {
                    case TBEBetStatus.BetWonFirstPrice: bet.SizeMatched = o.SizeSettled ?? 0; bet.BetMatchedStatus = TBEBetMatchedStatus.Matched; break;
                    case TBEBetStatus.BetVoid: bet.SizeVoided = bet.Size; bet.BetMatchedStatus = TBEBetMatchedStatus.Voided; break;
                    // Lapsed and cancelled bets leave BetMatchedStatus at its default.
                    case TBEBetStatus.BetLapsed: bet.SizeLapsed = bet.Size; break;
                    // This replaces the SizeCancelled set above with the whole Size. Example: 1.00
                    // settled and 3.00 cancelled give SizeCancelled 4.00, not 3.00.
                    case TBEBetStatus.BetCancelled: bet.SizeCancelled = bet.Size; break;
                }
                return bet;
            }).ToList();
        }
    }

    public partial class PlaceInstructionReport
    {
        public static TBEPlaceInstructionReport ToTBEPlaceInstructionReport(PlaceInstructionReport pir)
        {
            if (pir == null) return null;

            TBEPlaceInstructionReport report = new TBEPlaceInstructionReport();
            // An unknown instruction status gives Unknown, and a missing error code gives
            // ErrorUnknown.
            report.Status = Conversion.Names.To(pir.Status, TBEInstructionReportStatus.Unknown);
            report.ErrorCode = Conversion.Names.ToInstructionErrorCode(pir.ErrorCode);
            report.BetId = pir.BetId;
            report.PlacedDate = pir.PlacedDate;
            report.AveragePriceMatched = pir.AveragePriceMatched;
            report.SizeMatched = pir.SizeMatched;
            // Instruction is always created, even when the report has none, so callers can write
            // into it. PlaceBelowMinBet sets its Price and Size directly.
            report.Instruction = new TBEPlaceInstruction();
            PlaceInstruction pi = pir.Instruction;
            if (pi != null)
            {
                report.Instruction.SelectionId = pi.SelectionId;
                report.Instruction.TBEReference = pi.CustomerOrderRef;
                report.Instruction.Side = pi.Side == Side.LAY ? TBEBetSide.Lay : TBEBetSide.Back;
                report.Instruction.BetType = Conversion.Names.ToBetType(pi.OrderType);
                // A report can fill more than one order block. Liability is written by the
                // limit-on-close block and then by the market-on-close block, so the latter wins
                // when both are present.
                if (pi.LimitOrder != null)
                {
                    report.Instruction.Size = pi.LimitOrder.Size;
                    report.Instruction.Price = pi.LimitOrder.Price;
                    report.Instruction.Persistence = Conversion.Names.To(pi.LimitOrder.PersistenceType, TBEBetPersistence.Persist);
                }
                if (pi.LimitOnCloseOrder != null)
                {
                    report.Instruction.Liability = pi.LimitOnCloseOrder.Liability;
                    report.Instruction.PriceLimit = pi.LimitOnCloseOrder.Price;
                }
                if (pi.MarketOnCloseOrder != null) report.Instruction.Liability = pi.MarketOnCloseOrder.Liability;
            }
            return report;
        }
    }

    public partial class PlaceExecutionReport
    {
        public static TBEPlaceExecutionReport ToTBEPlaceExecutionReport(PlaceExecutionReport per)
        {
            if (per == null) return null;

            // A missing instruction list gives an empty list, not null. A null entry inside the
            // list converts to null.
            return new TBEPlaceExecutionReport
            {
                TBEReference = per.CustomerRef, MarketId = per.MarketId, Status = Conversion.ExecutionReportStatus.ToTBEExecutionReportStatus(per.Status),
                ErrorCode = Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(per.ErrorCode),
                InstructionReports = per.InstructionReports == null ? new List<TBEPlaceInstructionReport>() : per.InstructionReports.Select(PlaceInstructionReport.ToTBEPlaceInstructionReport).ToList()
            };
        }
    }

    public partial class CancelExecutionReport
    {
        public static TBECancelExecutionReport ToTBECancelExecutionReport(CancelExecutionReport cer)
        {
            if (cer == null) return null;

            // The same empty-list rule applies. Each cancel entry is given the report's market id.
            return new TBECancelExecutionReport
            {
                TBEReference = cer.CustomerRef, MarketId = cer.MarketId, Status = Conversion.ExecutionReportStatus.ToTBEExecutionReportStatus(cer.Status),
                ErrorCode = Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(cer.ErrorCode),
                InstructionReports = cer.InstructionReports == null ? new List<TBECancelInstructionReport>() : cer.InstructionReports.Select(r => ToTBE(r, cer.MarketId)).ToList()
            };
        }

        /// <summary>
        /// marketId is passed in because the cancel instruction inside the report carries only a
        /// bet id.
        /// </summary>
        internal static TBECancelInstructionReport ToTBE(CancelInstructionReport cir, string marketId)
        {
            if (cir == null) return null;

            // A null instruction gives a null Instruction, rather than one holding only the market
            // id.
            return new TBECancelInstructionReport
            {
                Status = Conversion.Names.To(cir.Status, TBEInstructionReportStatus.Unknown), ErrorCode = Conversion.Names.ToInstructionErrorCode(cir.ErrorCode),
                Instruction = cir.Instruction == null ? null : new TBECancelInstruction { MarketId = marketId, BetId = cir.Instruction.BetId },
                SizeCancelled = cir.SizeCancelled, CancelledDate = cir.CancelledDate
            };
        }
    }

    public partial class ReplaceExecutionReport
    {
        public static TBEReplaceExecutionReport ToTBEReplaceExecutionReport(ReplaceExecutionReport rer)
        {
            if (rer == null) return null;

            // Absent inner cancel and place reports convert to null. The cancel part gets the
            // report's market id.
            return new TBEReplaceExecutionReport
            {
                TBEReference = rer.CustomerRef, MarketId = rer.MarketId, Status = Conversion.ExecutionReportStatus.ToTBEExecutionReportStatus(rer.Status),
                ErrorCode = Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(rer.ErrorCode),
                InstructionReports = rer.InstructionReports == null ? new List<TBEReplaceInstructionReport>() : rer.InstructionReports.Select(r => new TBEReplaceInstructionReport
                {
                    Status = Conversion.Names.To(r.Status, TBEInstructionReportStatus.Unknown), ErrorCode = Conversion.Names.ToInstructionErrorCode(r.ErrorCode),
                    CancelInstructionReport = CancelExecutionReport.ToTBE(r.CancelInstructionReport, rer.MarketId),
                    PlaceInstructionReport = PlaceInstructionReport.ToTBEPlaceInstructionReport(r.PlaceInstructionReport)
                }).ToList()
            };
        }
    }

    public partial class UpdateExecutionReport
    {
        public static TBEUpdateExecutionReport ToTBEUpdateExecutionReport(UpdateExecutionReport uer)
        {
            if (uer == null) return null;

            // The update instruction is rebuilt with the report's market id. An unrecognised
            // persistence name becomes Persist.
            return new TBEUpdateExecutionReport
            {
                TBEReference = uer.CustomerRef, MarketId = uer.MarketId, Status = Conversion.ExecutionReportStatus.ToTBEExecutionReportStatus(uer.Status),
                ErrorCode = Conversion.ExecutionReportErrorCode.ToTBEExecutionReportErrorCode(uer.ErrorCode),
                InstructionReports = uer.InstructionReports == null ? new List<TBEUpdateInstructionReport>() : uer.InstructionReports.Select(r => new TBEUpdateInstructionReport
                {
                    Status = Conversion.Names.To(r.Status, TBEInstructionReportStatus.Unknown), ErrorCode = Conversion.Names.ToInstructionErrorCode(r.ErrorCode),
                    Instruction = r.Instruction == null ? null : new TBEUpdateInstruction { MarketId = uer.MarketId, BetId = r.Instruction.BetId, NewPersistence = Conversion.Names.To(r.Instruction.NewPersistenceType, TBEBetPersistence.Persist) }
                }).ToList()
            };
        }
    }
}

namespace BetfairNG.Conversion
{
    public static class ExecutionReportErrorCode
    {
        /// <summary>
        /// No code (a successful report) and codes the program does not know give ErrorUnknown.
        /// </summary>
        public static TBEExecutionReportErrorCode ToTBEExecutionReportErrorCode(BetfairNG.ExecutionReportErrorCode? errorCode)
        {
            return errorCode == null ? TBEExecutionReportErrorCode.ErrorUnknown : Names.To(errorCode.Value, TBEExecutionReportErrorCode.ErrorUnknown);
        }
    }

    public static class ExecutionReportStatus
    {
        /// <summary>
        /// A status with no counterpart gives Unknown.
        /// </summary>
        public static TBEExecutionReportStatus ToTBEExecutionReportStatus(BetfairNG.ExecutionReportStatus status)
        {
            return Names.To(status, TBEExecutionReportStatus.Unknown);
        }
    }

    /// <summary>
    /// The program's enums carry the exchange's names either as they are (OPEN) or in Pascal case
    /// (ERROR_IN_MATCHER as ErrorInMatcher), so a value converts by its name.
    /// </summary>
    internal static class Names
    {
        public static T To<T>(Enum value, T fallback) where T : struct
        {
            string name = value.ToString();
            // The first try uses the name as it stands and is case-sensitive. It therefore matches
            // only enums that keep the exchange spelling, such as OPEN.
            if (Enum.TryParse(name, false, out T result)) return result;
            // Example: ERROR_IN_MATCHER splits into ERROR, IN and MATCHER and becomes
            // ErrorInMatcher. Only the letters after the first in each part are lowered, and empty
            // parts from a doubled underscore add nothing.
            string pascal = string.Concat(name.Split('_').Select(w => w.Length == 0 ? w : w.Substring(0, 1) + w.Substring(1).ToLowerInvariant()));
            return Enum.TryParse(pascal, false, out result) ? result : fallback;
        }

        public static TBEInstructionReportErrorCode ToInstructionErrorCode(InstructionReportErrorCode? errorCode)
        {
            return errorCode == null ? TBEInstructionReportErrorCode.ErrorUnknown : To(errorCode.Value, TBEInstructionReportErrorCode.ErrorUnknown);
        }

        /// <summary>
        /// Only the two close types are special. LIMIT and any other type give Normal.
        /// </summary>
        public static TBEBetType ToBetType(OrderType orderType)
        {
            return orderType == OrderType.LIMIT_ON_CLOSE ? TBEBetType.LSP : orderType == OrderType.MARKET_ON_CLOSE ? TBEBetType.SP : TBEBetType.Normal;
        }
    }
}
