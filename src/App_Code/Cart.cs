/*
 * Keeps a shopping cart as an in-memory list of CartItem entries.
 */
using System.Collections.Generic;

public class Cart
{
	private List<CartItem> _Items = new List<CartItem>();
	public List<CartItem> Items
	{
		get { return _Items; }
	}

	public void AddItem(int productID, string productName, string size, decimal price)
	{
		// Each call appends a new entry, so adding the same product twice gives two separate
		// lines.
		Items.Add(new CartItem
		{
			ProductID = productID,
			ProductName = productName,
            Size = size,
			Price = price
		});
	}

	public void Clear()
	{
		Items.Clear();
	}

	public void RemoveItem(int index)
	{
		// Later items shift down one index; an out-of-range index throws
		// ArgumentOutOfRangeException.
		Items.RemoveAt(index);
	}
}

public class CartItem
{
	public int ProductID { get; set; }
	public string ProductName { get; set; }
    public string Size { get; set; }
	public decimal Price { get; set; }
}
