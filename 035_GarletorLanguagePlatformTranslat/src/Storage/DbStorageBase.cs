using System;
using System.Data;
using System.Data.Common;

namespace Garletor.LanguagePlatform.TranslationMemoryImpl.Storage
{
	/// <summary>
	/// The connection of a database storage and its transaction: commands run in the transaction
	/// when one is open, and a connection scope keeps the connection open while it lasts.
	/// </summary>
	internal abstract class DbStorageBase
	{
		protected DbConnection _conn;
		protected DbTransaction _transaction;
		protected readonly object _connectionLock = new object();
		protected bool _versionChecked;
		private int _scopeDepth;


		/// <summary>
		/// Keeps the connection open for the scope's lifetime; the outermost scope closes it unless a
		/// transaction is open.
		/// </summary>
		internal sealed class ConnectionScope : IDisposable
		{
			private DbStorageBase _storage;

			public ConnectionScope(DbStorageBase storage)
			{
				_storage = storage;
				_storage._scopeDepth++;
				_storage.EnsureOpenConnection(false);
			}

			public void Dispose()
			{
				if (_storage == null)
					return;
				if (--_storage._scopeDepth == 0 && _storage._transaction == null)
					_storage._conn.Close();
				_storage = null;
			}
		}

		protected virtual void EnsureOpenConnection(bool beginTransaction)
		{
			lock (_connectionLock)
			{
				if (_conn.State != ConnectionState.Open)
					_conn.Open();
				if (beginTransaction && _transaction == null)
					_transaction = _conn.BeginTransaction();
			}
		}

		/// <summary>
		/// Ties the command to the connection and, when one is open, the transaction.
		/// </summary>
		protected void InitializeCommand(DbCommand cmd, bool requiresTransaction)
		{
			cmd.Connection = _conn;
			if (_transaction != null)
				cmd.Transaction = _transaction;
		}

		/// <summary>
		/// A date as the storage keeps it: UTC, to the second.
		/// </summary>
		public static DateTime Normalize(DateTime dt)
		{
			return DateTimeUtilities.Normalize(dt);
		}

		public virtual void BeginTransaction()
		{
			EnsureOpenConnection(true);
		}

		public void CommitTransaction()
		{
			if (_transaction == null)
				return;
			_transaction.Commit();
			_transaction.Dispose();
			_transaction = null;
			if (_scopeDepth == 0)
				_conn.Close();
		}

		public void AbortTransaction()
		{
			if (_transaction == null)
				return;
			_transaction.Rollback();
			_transaction.Dispose();
			_transaction = null;
			if (_scopeDepth == 0)
				_conn.Close();
		}

	}
}
