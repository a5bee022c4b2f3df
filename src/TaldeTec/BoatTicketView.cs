/*
 * Fills two table lists from the BoatTicket view model: a ticket table with one row per
 * BoatTicketItems entry, and a query table of BoatTicketQueryKeys buttons. RefreshChanged builds
 * both tables on its first call and reloads them on later calls. Clicking a query row stores that
 * row's name in BoatTicket.Name, shows it in _flightName and raises QueryOnClick. ResetChooseText
 * puts the choice back to its show-all state and runs the ChooseFlightNumber command.
 */
using System;
using uFrame.MVVM;
using uFrame.MVVM.Bindings;
using uFrame.MVVM.ViewModels;
using uFrame.MVVM.Views;
using uFrame.Kernel;
using uFrame.Attributes;
using uFrame.IOC;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;
using FensaBex.Common;
using System.Linq;
using DG.Tweening;

namespace TaldeTec {
    public class BoatTicketView : BoatTicketViewBase 
    {
        [SerializeField]
        private GameObject _ticketsViewGo;

        [SerializeField]
        private GameObject _queryViewGo;

        private TableView _ticketsView;
        private TableView _queryView;

        [SerializeField]
        public Text _flightName;

        private const string ChooseStr = "请选择航线";

        private const string GetAllStr = "查看全部";

        public Action QueryOnClick;

        public override void RefreshChanged(bool arg1)
        {
            // The null check means the first call installs the item callbacks and the initial row
            // counts, while every later call only reloads with the current counts.
            if (_ticketsView == null)
            {
                _ticketsView = _ticketsViewGo.GetComponent<TableView>();
                // The callback reads BoatTicketItems when a row is filled, so reloads show the
                // current data. The row number is 1-based, so index 0 shows "1".
                _ticketsView.SetItemCallBack = (o, i) => 
                {
                    var view = o.GetComponent<BoatTicketItemView>();
                    var data = BoatTicket.BoatTicketItems[i];
                    view.Number.text = (i + 1).ToString();
                    view.Start.text = data.Start;
                    view.Arrive.text = data.Arrive;
                    view.FlightNumber.text = data.FightNumber;
                    view.Time.text = data.Time;
                    view.Boarding.text = data.Boarding;
                    view.Price.text = data.Price;
                };
                _ticketsView.InitList(BoatTicket.BoatTicketItems.Count);

                _queryView = _queryViewGo.GetComponent<TableView>();
                _queryView.SetItemCallBack = (o, i) => 
                {
                    var view = o.GetComponent<BoatTicketQueryItemView>();
                    view.FlightNumber = BoatTicket.BoatTicketQueryKeys[i].FlightNumber;
                    view.Name.text = BoatTicket.BoatTicketQueryKeys[i].Name;
                    // The handler keeps the row index i and looks the key up again when clicked,
                    // so it uses whatever list is current at click time.
                    view.OnClick = () => 
                    {
                        BoatTicket.Name = BoatTicket.BoatTicketQueryKeys[i].Name;
                        _flightName.text = BoatTicket.Name;
                        QueryOnClick?.Invoke();
                    };
                };
                _queryView.InitList(BoatTicket.BoatTicketQueryKeys.Count);
            }
            else
            {
                _ticketsView.ReLoad(BoatTicket.BoatTicketItems.Count, true, true);
                _queryView.ReLoad(BoatTicket.BoatTicketQueryKeys.Count, true, true);
            }
        }

        public void ResetChooseText()
        {
            if(BoatTicket != null)
            {
                // The stored name gets the show-all constant while the label gets the prompt
                // constant, so the visible text and the stored choice differ.
                BoatTicket.Name = GetAllStr;
            }
            _flightName.text = ChooseStr;
            // Runs after the name is set, so the command sees the show-all value. It is skipped
            // when there is no view model.
            BoatTicket?.ExecuteChooseFlightNumber();
        }
    }
}
