namespace ForexSpeedUp
{
	using System;
	using System.Collections.Generic;

    using OrdersEngine;

	public class OrdersReportReader
	{
		public OrdersReportReader()
		{
		}

		/// <summary>
		/// The first line holds the order count and each following line holds one order.
		/// </summary>
		public List<Order> ParseOrders()
		{
			    using (var sr = new System.IO.StreamReader(System.IO.Path.Combine(Config.Instance.MTExpertsFilesPath, "OrdersReport.dat")))
			    {
					int count;

					try
					{
						count = int.Parse(sr.ReadLine());
	                } catch {
						throw new ForexSpeedUpException("Cant parse orders count");
					}
					
				    // The last list is replaced only once every order has parsed: a missing, bad or
				    // partly written report throws to the caller and the last list stays.
				    var orders = new List<Order>();

					for (int i = 0; i < count; ++i)
					{
						orders.Add(new Order(sr.ReadLine()));
					}
				    _currentOrders.Clear();
				    _currentOrders.AddRange(orders);
			    }

			// Set only after a whole read, so OrdersCount matches the list returned.
			Config.Instance.OrdersCount = _currentOrders.Count;

			return _currentOrders;
		}

		readonly List<Order> _currentOrders = new List<Order>();
	}
}
