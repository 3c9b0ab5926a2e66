using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using dogd;
using Xunit;

namespace tests
{
	/// <summary>
	/// Tests of SqliteRepository's jobs on a temporary SQLite file.
	/// </summary>
	public class SqliteRepositoryTests : IDisposable
	{
		/// <summary>
		/// The temporary database file.
		/// </summary>
		string file = Path.GetTempFileName ();

		/// <summary>
		/// The repository.
		/// </summary>
		IRepository repository;

		/// <summary>
		/// Initializes a new instance of the <see cref="tests.SqliteRepositoryTests"/> class with
		/// the Pet table.
		/// </summary>
		public SqliteRepositoryTests ()
		{
			this.repository = new SqliteRepository ("Data Source=" + this.file + ";Pooling=False");
			this.repository.CreateNewRepository ("CREATE TABLE Pet ( id INTEGER PRIMARY KEY, name TEXT, ownerId INTEGER )");
		}

		/// <summary>
		/// Deletes the database file.
		/// </summary>
		public void Dispose ()
		{
			File.Delete (this.file);
		}

		/// <summary>
		/// Puts a pet.
		/// </summary>
		/// <returns>
		/// Its key.
		/// </returns>
		/// <param name='name'>
		/// Name.
		/// </param>
		/// <param name='ownerId'>
		/// Owner's key.
		/// </param>
		int Put (string name, int ownerId)
		{
			return this.repository.Put (new Pet { Name = name, OwnerId = ownerId });
		}

		/// <summary>
		/// Gives the names of pets.
		/// </summary>
		/// <returns>
		/// The names, sorted.
		/// </returns>
		/// <param name='pets'>
		/// Pets.
		/// </param>
		static string[] Names (IEnumerable<Pet> pets)
		{
			return pets.Select (p => p.Name).OrderBy (n => n).ToArray ();
		}

		/// <summary>
		/// CreateNewRepository runs the schema script.
		/// </summary>
		[Fact]
		public void CreateNewRepositoryRunsTheScript ()
		{
			this.repository.CreateNewRepository ("CREATE TABLE Other ( id INTEGER PRIMARY KEY )");
			Assert.Throws<Microsoft.Data.Sqlite.SqliteException> (() => this.repository.CreateNewRepository ("CREATE TABLE Other ( id INTEGER )"));
		}

		/// <summary>
		/// Put returns the new row's key, and Read by key gives the row back, or default where
		/// no row has the key.
		/// </summary>
		[Fact]
		public void PutAndReadByKey ()
		{
			this.Put ("Rex", 1);
			int key = this.Put ("Fido", 2);
			Pet pet = this.repository.Read<Pet> (new Key (key));
			Assert.Equal (2, key);
			Assert.Equal (new object[] { 2, "Fido", 2 }, new object[] { pet.Id, pet.Name, pet.OwnerId });
			Assert.Null (this.repository.Read<Pet> (new Key (3)));
		}

		/// <summary>
		/// Read by the key's text gives the row.
		/// </summary>
		[Fact]
		public void ReadByText ()
		{
			int key = this.Put ("Rex", 1);
			Assert.Equal ("Rex", this.repository.Read<Pet> (key.ToString ()).Name);
		}

		/// <summary>
		/// ReadAll gives every row; by a foreign key, only the given parent's.
		/// </summary>
		[Fact]
		public void ReadAllAndByForeignKey ()
		{
			this.Put ("Rex", 1);
			this.Put ("Fido", 2);
			this.Put ("Max", 1);
			Assert.Equal (new[] { "Fido", "Max", "Rex" }, Names (this.repository.ReadAll<Pet> ()));
			Assert.Equal (new[] { "Max", "Rex" }, Names (this.repository.ReadAll<Pet> (new Key (1))));
		}

		/// <summary>
		/// Search gives the rows whose lookup equals the term.
		/// </summary>
		[Fact]
		public void SearchComparesTheLookups ()
		{
			this.Put ("Rex", 1);
			this.Put ("Max", 2);
			this.Put ("Rex", 3);
			Assert.Equal (new[] { 1, 3 }, this.repository.Search<Pet> ("Rex").Select (p => p.OwnerId).OrderBy (o => o));
		}

		/// <summary>
		/// Update writes every column of the row with the instance's key, and no other row.
		/// </summary>
		[Fact]
		public void UpdateWritesTheRowByKey ()
		{
			this.Put ("Rex", 1);
			int key = this.Put ("Max", 1);
			this.repository.Update (new Pet { Id = key, Name = "Fido", OwnerId = 2 });
			Assert.Equal (2, this.repository.Read<Pet> (new Key (key)).OwnerId);
			Assert.Equal (new[] { "Fido", "Rex" }, Names (this.repository.ReadAll<Pet> ()));
		}

		/// <summary>
		/// Remove deletes the row with the key; RemoveAll the given parent's rows only.
		/// </summary>
		[Fact]
		public void RemoveAndRemoveAll ()
		{
			int rex = this.Put ("Rex", 1);
			this.Put ("Fido", 1);
			this.Put ("Max", 2);
			this.Put ("Bo", 1);
			this.repository.Remove<Pet> (new Key (rex));
			Assert.Equal (new[] { "Bo", "Fido", "Max" }, Names (this.repository.ReadAll<Pet> ()));
			this.repository.RemoveAll<Pet> (new Key (1));
			Assert.Equal (new[] { "Max" }, Names (this.repository.ReadAll<Pet> ()));
		}
	}
}
