using System.Collections.Generic;
using System.ComponentModel;
using SubSonic.Schema;

namespace DataAccess.Entities
{
	/// <summary>
	/// Editable copy of an ImportPassword row holding only a key and a password string. It has no
	/// child collections.
	/// </summary>
	public class ImportPasswordWS : INotifyPropertyChanged
	{
		public event PropertyChangedEventHandler PropertyChanged;

		protected virtual void OnPropertyChanged(string propertyName)
		{
			if (PropertyChanged != null)
			   PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		/// <summary>
		/// Käyttöliittymän oma ImportPassword entiteetti
		/// </summary>
		public ImportPassword Entity { get; private set; }

		public ImportPasswordWS(ImportPassword entity)
		{
            Entity = entity;
			Init();
		}

		private void Init()
		{
			// No handler can be attached during construction, so these copies raise nothing.
			Id = Entity.Id;
			DeployPassword = Entity.DeployPassword;
		}

		/// <summary>
		/// Päivittää muutokset tietokantaan
		/// </summary>
		public void Update()
		{
			Entity.Id = Id;
			Entity.DeployPassword = DeployPassword;
			// Save writes the copied values. UpdateFK keeps the same call order as the other
			// wrappers and has nothing to write here.
			Entity.Save();
			Init();
			UpdateFK();
		}

		/// <summary>
		/// Lightweight versio, joka ei syötä tietokantaan muutoksia (käytetään batch inserteissä)
		/// </summary>
		public void UpdateLite()
		{
			// Copies both fields into Entity without saving.
			Entity.Id = Id;
			Entity.DeployPassword = DeployPassword;
		}

		/// <summary>
		/// Uuden instanssin luonti
		/// </summary>
		public ImportPasswordWS()
		{
            Entity = new ImportPassword();
			Init();
		}

		/// <summary>
		/// Hakee kyseisen entiteetin kentät
		/// </summary>
		public IList<IColumn> Columns 
		{ 
			get
            {
                return Entity.Columns;
            }
		}

		/// <summary>
		/// Returns a string that represents the current object.
		/// </summary>
		/// <returns>
		/// A string that represents the current object.
		/// </returns>
		public override string ToString()
		{
			if (Entity != null)
			{
				return Entity.ToString();
			}
			return base.ToString();
		}

		private void UpdateFK()
		{
		}

		long idValue;
		/// <summary>
		/// Pääavain
		/// </summary>
		public long Id
		{
			get
			{
				return idValue;
			}
			set
			{
				if (idValue != value)
				{
					idValue = value;
					OnPropertyChanged("Id");
				}
			}
		}

		string deployPasswordValue;
		/// <summary>
		/// Salasana geneeristen tiedostojen deploymenttiin
		/// </summary>
		public string DeployPassword
		{
			get
			{
				return deployPasswordValue;
			}
			set
			{
				if (deployPasswordValue != value)
				{
					deployPasswordValue = value;
					OnPropertyChanged("DeployPassword");
				}
			}
		}
	}
}
