/*
 * Builds the boat ticket list for a BoatTicketViewModel and filters it by query key.
 * InitializeBoatTicket stores the view model, and RefreshBoatTicketData then fills it: it adds a
 * show-all key, fetches tickets from ScenicAreaService, creates one item view model per ticket and
 * groups the items by ticket name, adding one query key per new name. ChooseFlightNumber later
 * points the view model's BoatTicketItems at either the full list or one name's group.
 * RefreshBoatTicketData dereferences the stored view model, so InitializeBoatTicket must run
 * before it.
 */
using System.Collections.Generic;
using System.Threading.Tasks;
using uFrame.IOC;
using uFrame.MVVM;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;

namespace TaldeTec
{
    /// <summary>
    /// 游船购票
    /// </summary>
    public class BoatTicketController : BoatTicketControllerBase
    {
        /// <summary>
        /// Label of the extra query key that selects every ticket. ChooseFlightNumber compares the
        /// chosen Name against it.
        /// </summary>
        const string GetAllStr = "查看全部";
        /// <summary>
        /// Groups item view models by ticket name. Each item is added both here and to the view
        /// model's main list, so the same object sits in two collections.
        /// </summary>
        private readonly Dictionary<string, ModelCollection<BoatTicketItemViewModel>> _boatTicketMap = new Dictionary<string, ModelCollection<BoatTicketItemViewModel>>();
        /// <summary>
        /// Holds the collection that BoatTicketItems refers to when a refresh ends.
        /// ChooseFlightNumber uses it to restore the full list after a group was shown.
        /// </summary>
        private ModelCollection<BoatTicketItemViewModel> _allticket = new ModelCollection<BoatTicketItemViewModel>();
        /// <summary>
        /// Starts null, so the first choice with a non-null Name is always applied.
        /// </summary>
        string _lastChooseName;
        /// <summary>
        /// Set by InitializeBoatTicket and read by RefreshBoatTicketData.
        /// </summary>
        BoatTicketViewModel _viewModel;

        /// <summary>
        /// Supplied by the container and used only by RefreshBoatTicketData to fetch tickets.
        /// </summary>
        [Inject]
        public ScenicAreaService ScenicAreaService { get; set; }

        public override void InitializeBoatTicket(BoatTicketViewModel viewModel)
        {
            // The base wires the ChooseFlightNumber command and registers the view model with its
            // manager before the view model is stored here.
            base.InitializeBoatTicket(viewModel);
            this._viewModel = viewModel;
        }

        /// <summary>
        /// Only appends: it clears neither the query keys, the items nor the map, so every call
        /// adds another show-all key and another copy of the items.
        /// </summary>
        public async Task RefreshBoatTicketData()
        {
            var Getall = this.CreateViewModel<BoatTicketQueryKeyViewModel>();
            Getall.Name = GetAllStr;
            // The show-all key is added before any per-name key, so it comes first in
            // BoatTicketQueryKeys.
            this._viewModel.BoatTicketQueryKeys.Add(Getall);
            // If the result is null, the loop is skipped, but _allticket is still assigned and
            // Refresh is still set.
            var result = await this.ScenicAreaService.GetBoatTickets(1);
            if (result != null)
            {
                for (int i = 0; i < result.Count; i++)
                {
                    var ticket = result[i];
                    var createBoatTicketItemViewModel = this.CreateViewModel<BoatTicketItemViewModel>();
                    // A 1-based position in the whole fetched list, so the numbers within one
                    // name's group can skip (for example 1 and 3).
                    createBoatTicketItemViewModel.Number = i + 1;
                    createBoatTicketItemViewModel.Start = ticket.start;
                    createBoatTicketItemViewModel.Arrive = ticket.arrive;
                    createBoatTicketItemViewModel.FightNumber = ticket.fight_number;
                    createBoatTicketItemViewModel.Boarding = ticket.boarding;
                    createBoatTicketItemViewModel.Time = ticket.time;
                    createBoatTicketItemViewModel.Price = ticket.price;

                    // The first ticket seen with a name creates its empty group and one query key,
                    // and that key carries the flight number of that first ticket. For tickets
                    // named A, B, A, the keys are show-all, A and B, and group A holds items 1 and
                    // 3.
                    if (!this._boatTicketMap.ContainsKey(ticket.name))
                    {
                        this._boatTicketMap.Add(ticket.name, new ModelCollection<BoatTicketItemViewModel>());
                        var queryKey = this.CreateViewModel<BoatTicketQueryKeyViewModel>();
                        queryKey.Name = ticket.name;
                        queryKey.FlightNumber = ticket.fight_number;
                        this._viewModel.BoatTicketQueryKeys.Add(queryKey);
                    }

                    this._viewModel.BoatTicketItems.Add(createBoatTicketItemViewModel);
                    // The indexer cannot miss here, because the block above adds the name when it
                    // is absent.
                    this._boatTicketMap[ticket.name].Add(createBoatTicketItemViewModel);
                }
            }

            // Captured after the loop so the show-all choice can bring back every item added so
            // far.
            this._allticket = this._viewModel.BoatTicketItems;
            // Raised only after the keys, the items and the groups are all filled.
            this._viewModel.Refresh = true;
        }

        public override void ChooseFlightNumber(BoatTicketViewModel viewModel)
        {
            base.ChooseFlightNumber(viewModel);
            // Re-choosing the last name returns early without raising Refresh.
            if (string.Compare(viewModel.Name, this._lastChooseName) == 0)
            {
                return;
            }

            // The show-all label is checked before the map. A name that is in neither leaves
            // BoatTicketItems unchanged but is still recorded, and Refresh is still raised.
            if (string.Compare(viewModel.Name, GetAllStr) == 0)
            {
                viewModel.BoatTicketItems = this._allticket;
            }
            else if (this._boatTicketMap.ContainsKey(viewModel.Name))
            {
                viewModel.BoatTicketItems = this._boatTicketMap[viewModel.Name];
            }
            this._lastChooseName = viewModel.Name;
            viewModel.Refresh = true;
        }
    }
}
