using System;
using System.Data;
using System.IO;
using dogd;

namespace example
{
	/// <summary>
	/// An owner of dogs.
	/// </summary>
	public class Owner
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
	}

	/// <summary>
	/// A dog, belonging to an owner.
	/// </summary>
	public class Dog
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
		/// Returns the dog as text.
		/// </summary>
		public override string ToString ()
		{
			return string.Format ("dog {0} {1} of owner {2}", this.Id, this.Name, this.OwnerId);
		}
	}

	/// <summary>
	/// Stores, finds, changes and removes owners and dogs in a SQLite file.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// The schema of both tables.
		/// </summary>
		const string Schema =
			"CREATE TABLE Owner ( id INTEGER PRIMARY KEY, name TEXT );" +
			"CREATE TABLE Dog ( id INTEGER PRIMARY KEY, name TEXT, ownerId INTEGER REFERENCES Owner ( id ) );";

		/// <summary>
		/// The entry point.
		/// </summary>
		public static void Main ()
		{
			string file = Path.Combine (Path.GetTempPath (), "dogd-example.db");
			File.Delete (file);
			IRepository repository = new SqliteRepository ("Data Source=" + file + ";Pooling=False");
			repository.CreateNewRepository (Schema);

			int ann = repository.Put (new Owner { Name = "Ann" });
			int bob = repository.Put (new Owner { Name = "Bob" });
			Console.WriteLine ("Put owners: {0}, {1}", ann, bob);
			int rex = repository.Put (new Dog { Name = "Rex", OwnerId = ann });
			repository.Put (new Dog { Name = "Fido", OwnerId = ann });
			repository.Put (new Dog { Name = "Max", OwnerId = bob });
			Console.WriteLine ("Put dogs: Rex is {0}", rex);

			Console.WriteLine ("Read (Key): owner {0}", repository.Read<Owner> (new Key (ann)).Name);
			Console.WriteLine ("Read (string): {0}", repository.Read<Dog> (rex.ToString ()));
			Console.WriteLine ("ReadAll: {0} dogs", repository.ReadAll<Dog> ().Count);
			foreach (Dog dog in repository.ReadAll<Dog> (new Key (ann))) {
				Console.WriteLine ("ReadAll (Key) of Ann: {0}", dog);
			}
			foreach (Dog dog in repository.Search<Dog> ("Max")) {
				Console.WriteLine ("Search Max: {0}", dog);
			}

			Dog renamed = repository.Read<Dog> (new Key (rex));
			renamed.Name = "Rex II";
			repository.Update (renamed);
			Console.WriteLine ("Update: {0}", repository.Read<Dog> (new Key (rex)));

			repository.Remove<Dog> (new Key (rex));
			Console.WriteLine ("Remove: Rex gone: {0}", repository.Read<Dog> (new Key (rex)) == null);
			repository.RemoveAll<Dog> (new Key (ann));
			Console.WriteLine ("RemoveAll of Ann: {0} dogs left", repository.ReadAll<Dog> ().Count);
		}
	}
}
