/*
 * Splits an order's lines across branches by nearness to the customer. AllocateStock turns the
 * town and postal code into coordinates with clsPostalCodes, fetches the branch list from
 * GetBranchClosestEcommOnlyList and walks it in the order returned. For each line it takes as much
 * as each branch's AvailableQty allows, recording a priced OrderLineItem under that branch's
 * GManBranchId. Whatever a line still lacks after both passes goes to the unallocated list. The
 * first connection string serves inventory lookups, the second serves postal code data, and both
 * are used for the branch list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using eCommLib.Classes;
using eCommLib.RestClasses;


namespace eCommLib
{
   public class StockChecker
   {
        /// <summary>
        /// Returns two empty collections when the town is not found, which looks the same as an
        /// order with no lines. A single branch key can collect entries from several order lines,
        /// and each entry keeps the line's id so it can be matched back.
        /// </summary>
        public static(Dictionary<int, List<OrderLineItem>> branchAlocation, List<OrderLineItem> unaloted) AllocateStock(string connectionStringE, string connectionStringF ,string town, string postalCode, Order order)
        {
            var branchAlocation = new Dictionary<int, List<OrderLineItem>>();
            var unalotedOrderLines = new List<OrderLineItem>();

            var postalCodes = Classes.clsPostalCodes.TryToFindTown(connectionStringF, town, postalCode);

            if (postalCodes == null)
            {
                return (branchAlocation, unalotedOrderLines);
            }

            var sortedBranchesByDist = Classes.clsPostalCodes.GetBranchClosestEcommOnlyList(connectionStringE, connectionStringF, postalCodes.latitude, postalCodes.longitude);
            var checkedBranches = new List<int>();
            foreach (var lineItem in order.OrderLineItems)
            {
                // Example: for quantity 5, where the first branch holds 3 and the second holds 4,
                // the first branch gets 3, remainingQty drops to 2, the second gets 2, and the
                // loop stops.
                int remainingQty = lineItem.quantity;
                bool isCompleteLineHandeled = false;


                foreach (var sortedBranch in sortedBranchesByDist )
                {
                    var branchItem = Classes.clsInventoryProcessing.GetBranchItemByBranchID(connectionStringE, sortedBranch.GManBranchId, lineItem.sku);

                    if (branchItem != null && branchItem.AvailableQty > 0)
                    {
                        var allocatedQty = (int)Math.Min(remainingQty, branchItem.AvailableQty);
                        remainingQty -= allocatedQty;

                        if (!branchAlocation.ContainsKey(sortedBranch.GManBranchId))
                        {
                            branchAlocation[sortedBranch.GManBranchId] = new List<OrderLineItem>();
                        }

                        // Price and total come from the branch's LastSelling, not from the order
                        // line's own price.
                        branchAlocation[sortedBranch.GManBranchId].Add(new OrderLineItem
                        {
                            sku =lineItem.sku,
                            quantity = allocatedQty,
                            price = branchItem.LastSelling,
                            total = allocatedQty * branchItem.LastSelling,
                            id = lineItem.id
                            
                        });

                        // If the order is fully handled return to the main loop
                        if (remainingQty == 0)
                        {
                            isCompleteLineHandeled = true;
                            break;
                        }
                    }

                    // Reached only when this branch did not finish the line; a branch that
                    // finishes it breaks out before being recorded. The list is shared by all
                    // lines and never cleared.
                    checkedBranches.Add(sortedBranch.GManBranchId);
                }


                // Reached only after the first pass visited every branch in sortedBranchesByDist
                // and recorded each one. This second pass therefore checks only branches that the
                // fresh lookup returns and the first list did not.
                if (!isCompleteLineHandeled && remainingQty > 0) 
                {
                    foreach (var branch in Classes.clsPostalCodes.GetBranchClosestEcommOnlyList(connectionStringE, connectionStringF,
                                 postalCodes.latitude, postalCodes.longitude).Where(b => !checkedBranches.Contains(b.GManBranchId)).ToList())
                    {
                        var branchItem = Classes.clsInventoryProcessing.GetBranchItemByBranchID(connectionStringE, branch.GManBranchId, lineItem.sku);

                        if (branchItem != null && branchItem.AvailableQty > 0)
                        {
                            var allocatedQty = (int)Math.Min(remainingQty, branchItem.AvailableQty);
                            remainingQty -= allocatedQty;

                            if (!branchAlocation.ContainsKey(branch.GManBranchId))
                            {
                                branchAlocation[branch.GManBranchId] = new List<OrderLineItem>();
                            }

                            branchAlocation[branch.GManBranchId].Add(new OrderLineItem
                            {
                                sku = lineItem.sku,
                                quantity = allocatedQty,
                                price = branchItem.LastSelling,
                                total = allocatedQty * branchItem.LastSelling,
                                id = lineItem.id
                            });

                            // If the order is fully handled return to the main loop
                            if (remainingQty == 0)
                            {
                                isCompleteLineHandeled=true;
                                break;
                            }
                        }
                    }
                }

                // The leftover entry sets only sku and quantity; price, total and id stay at their
                // defaults.
                if (remainingQty > 0)
                {
                    unalotedOrderLines.Add(new OrderLineItem
                    {
                        sku = lineItem.sku,
                        quantity = remainingQty
                    });
                }
            }

            return (branchAlocation, unalotedOrderLines);
        }
       
   }
}
