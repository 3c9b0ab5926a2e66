using System;
using System.Collections.ObjectModel;
using System.Diagnostics.CodeAnalysis;

namespace dogd
{
  /// <summary>
  /// Describes the CRUD interface of a repository.
  /// </summary>
  public interface IRepository
  {
    /// Creates a new repository.
		void CreateNewRepository (string sqlText);
		
		/// Inserts the specified new local instance.
		/// New or Update
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    int Put<T>(T newInstance) where T : new();

		/// Select the specified database and uniquely identifies the row.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    T Read<T>(String guid) where T : new();

		/// Reads the specified database and uniquely identifies the row.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    T Read<T>(Key primaryKey) where T : new();
    
    /// Select all.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    ReadOnlyCollection<T> ReadAll<T>() where T : new();
    
		/// Select the specified fuzzy database.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    ReadOnlyCollection<T> Search<T>(String searchTerm) where T : new();
    
		/// Select all which contain a column value that matches the key;
		/// usually the foreign key.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    ReadOnlyCollection<T> ReadAll<T>(Key foreignKey) where T : new();
    
    /// Updates the specified new local instance.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    void Update<T>(T existingInstance) where T : new();
    
		/// Deletes the row uniquely identified by the primary key.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    void Remove<T>(Key primaryKey) where T : new();
		
		/// Deletes all which contain a column value that matches the key;
		/// usually the foreign key.
    [SuppressMessage("Microsoft.Design", "CA1004:GenericMethodsShouldProvideTypeParameter", Justification = "As intended")]
    void RemoveAll<T>(Key foreignKey) where T : new();
  }
}
