using System;
using System.Data;
using dogd;
using Xunit;

namespace tests
{
	/// <summary>
	/// A mapped class with a primary key, a lookup and a foreign key.
	/// </summary>
	public class Pet
	{
		/// <summary>
		/// Gets or sets the primary key.
		/// </summary>
		[Column ("id", IsPrimaryKey = true, StorageType = DbType.Int32)]
		public int Id { get; set; }

		/// <summary>
		/// Gets or sets the name.
		/// </summary>
		[Column ("name", IsLookup = true)]
		public string Name { get; set; }

		/// <summary>
		/// Gets or sets the owner's key.
		/// </summary>
		[ForeignKeyColumn ("ownerId")]
		public int OwnerId { get; set; }

		/// <summary>
		/// Gets or sets a property that no column maps.
		/// </summary>
		public string Unmapped { get; set; }
	}

	/// <summary>
	/// A mapped class with neither keys nor lookups.
	/// </summary>
	public class Note
	{
		/// <summary>
		/// Gets or sets the text.
		/// </summary>
		[Column ("text")]
		public string Text { get; set; }
	}

	/// <summary>
	/// Tests of the statements that SqlStatementGenerator writes.
	/// </summary>
	public class SqlStatementGeneratorTests
	{
		/// <summary>
		/// The generator of Pet.
		/// </summary>
		SqlStatementGenerator pet = new SqlStatementGenerator (new TableMetadata (typeof (Pet)));

		/// <summary>
		/// Selects list the mapped columns and filter by parameters named after them.
		/// </summary>
		[Fact]
		public void SelectsFilterByParameters ()
		{
			FilterByCollection filters = new FilterByCollection { new FilterBy ("id", FilterOperator.GreaterThanOrEqual) };
			Assert.Equal ("SELECT id, name, ownerId FROM Pet", this.pet.SelectAll ());
			Assert.Equal ("SELECT id, name, ownerId FROM Pet ORDER BY name DESC", this.pet.SelectAll (new OrderBy ("name", SortOrder.Descending)));
			Assert.Equal ("SELECT id, name, ownerId FROM Pet WHERE name = @name", this.pet.Select ());
			Assert.Equal ("SELECT id, name, ownerId FROM Pet WHERE id = @id", this.pet.Select (SelectOption.ByPrimaryKey));
			Assert.Equal ("SELECT id, name, ownerId FROM Pet WHERE ownerId = @ownerId", this.pet.Select (SelectOption.ByForeignKey));
			Assert.Equal ("SELECT id, name, ownerId FROM Pet WHERE id >= @id", this.pet.Select (filters));
		}

		/// <summary>
		/// Insert leaves out the primary key; update sets the rest by it.
		/// </summary>
		[Fact]
		public void WritesLeaveThePrimaryKeyOut ()
		{
			Assert.Equal ("INSERT INTO Pet ( name, ownerId ) VALUES ( @name, @ownerId ); SELECT last_insert_rowid() ", this.pet.Insert ());
			Assert.Equal ("UPDATE Pet SET name = @name, ownerId = @ownerId WHERE id = @id", this.pet.Update ());
		}

		/// <summary>
		/// Deletes filter by the primary key, the foreign key or the filters given.
		/// </summary>
		[Fact]
		public void DeletesAreFiltered ()
		{
			FilterByCollection filters = new FilterByCollection { new FilterBy ("name", FilterOperator.NotEqual) };
			Assert.Equal ("DELETE FROM Pet  WHERE id = @id", this.pet.Delete ());
			Assert.Equal ("DELETE FROM Pet  WHERE ownerId = @ownerId", this.pet.Delete (DeleteOption.ByForeignKey));
			Assert.Equal ("DELETE FROM Pet  WHERE name <> @name", this.pet.Delete (filters));
		}

		/// <summary>
		/// Count counts the first lookup, or all rows that match the filters.
		/// </summary>
		[Fact]
		public void CountsTheLookupOrTheFilteredRows ()
		{
			FilterByCollection filters = new FilterByCollection { new FilterBy ("ownerId", FilterOperator.Equal) };
			Assert.Equal ("SELECT COUNT(name) FROM Pet ", this.pet.Count ());
			Assert.Equal ("SELECT COUNT(*) FROM Pet  WHERE ownerId = @ownerId", this.pet.Count (null, filters));
		}

		/// <summary>
		/// Statements that need a key or lookup refuse a class that has none.
		/// </summary>
		[Fact]
		public void StatementsWithoutKeysAreRefused ()
		{
			SqlStatementGenerator note = new SqlStatementGenerator (new TableMetadata (typeof (Note)));
			Assert.Throws<NotSupportedException> (() => note.Select ());
			Assert.Throws<NotSupportedException> (() => note.Select (SelectOption.ByPrimaryKey));
			Assert.Throws<NotSupportedException> (() => note.Update ());
			Assert.Throws<NotSupportedException> (() => note.Delete ());
			Assert.Throws<NotSupportedException> (() => note.Delete (DeleteOption.ByForeignKey));
		}
	}
}
