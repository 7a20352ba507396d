namespace ForexSpeedUp
{
	using System;
	using System.Collections.Generic;

    using OrdersEngine;

	public class FileSystemWatcher
	{
		public FileSystemWatcher()
		{
		}

		/// <summary>
		/// The first line holds the order count and each following line holds one order.
		/// </summary>
		public List<Order> ParseOrders()
		{
	        try {
			    using (var sr = new System.IO.StreamReader(System.IO.Path.Combine(Config.Instance.MTExpertsFilesPath, "OrdersReport.dat")))
			    {
					int count;

					try
					{
						count = int.Parse(sr.ReadLine());
	                } catch {
						throw new ForexSpeedUpException("Cant parse orders count");
					}
					
				    // Cleared only after the count parses, so a bad header keeps the previous
				    // list. A failure mid-read leaves a partial list, because every error is
				    // swallowed.
				    _currentOrders.Clear();

					for (int i = 0; i < count; ++i)
					{
						_currentOrders.Add(new Order(sr.ReadLine()));
					}
			    }
			}
			catch (Exception)
			{
			}

			// Always runs, even after a failure, so OrdersCount matches whatever list is returned.
			Config.Instance.OrdersCount = _currentOrders.Count;

			return _currentOrders;
		}

		readonly List<Order> _currentOrders = new List<Order>();
	}
}
