namespace blueControlAPI.Datamodell.DataManager
{
	public partial class TuerkomponentenManager
	{
		[global::System.Serializable]
		private sealed class Selectors
		{
			public static readonly Selectors Instance = new Selectors();

			internal string GetTuername(global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO e)
			{
				global::System.String tuername = e.Tuername;
				if (global::System.Object.ReferenceEquals(tuername, null))
				{
					global::blueControlAPI.Datamodell.DTO.TuerDTO tuer = e.Tuer;
					if (global::System.Object.ReferenceEquals(tuer, null))
					{
						return default(global::System.String);
					}
					else
					{
						tuername = tuer.Tuername;
					}
				}
				return tuername;
			}

			internal long GetZkzId(global::blueControlAPI.Datamodell.DbModell.Tuerkomponente e)
			{
				return e.ZkzId.Value;
			}

			internal bool HasBatteriemanagement(global::blueControlAPI.Datamodell.DbModell.Tuerkomponente entity)
			{
				if (!global::System.Object.ReferenceEquals(entity, null))
				{
					if (!entity.PassivZylinder)
					{
						global::System.Nullable<System.Boolean> batteriemanagement = entity.MitBatteriemanagement;
						if (batteriemanagement.HasValue)
						{
							bool value = batteriemanagement.GetValueOrDefault();
							return value;
						}
					}
				}
				return false;
			}

			internal long GetAktorId(global::blueControlAPI.Datamodell.DTO.AktorDTO aktor)
			{
				return aktor.Id;
			}

			internal bool IsAufbuchung(global::blueControlAPI.Datamodell.DbModell.Schliessmedium im)
			{
				return im.Aufbuchung;
			}

			internal long GetSchliessmediumId(global::blueControlAPI.Datamodell.DbModell.Schliessmedium im)
			{
				return im.Id;
			}

			internal bool IsAufgebucht(global::blueControlAPI.Datamodell.DbModell.Schliessmedium im)
			{
				return im.AIdBuchungen >= im.AId;
			}

			internal long GetId(ea<long, bool, long> im)
			{
				return im.Id;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> SelectMandantenFilter(global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> mandantenFilterExpression)
			{
				return mandantenFilterExpression;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildTextFilter(global::System.String filterText)
			{
				return global::blueControlAPI.Datamodell.DataManager.TuerkomponentenManager.BuildFilterPredicateByText(filterText, true);
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildBauformenFilter(global::System.Collections.Generic.IReadOnlyCollection<global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen> bauformen)
			{
				return p => p.Bauform != null && global::System.Linq.Enumerable.Contains(bauformen, p.Bauform.Value);
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildRecommendedRepairFilter(System.Boolean anyRecommendedRepair)
			{
				if (!anyRecommendedRepair)
				{
					return tk => tk.RecommendedRepairs == global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.RecommendedRepair.Ok;
				}
				return tk => tk.RecommendedRepairs != global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.RecommendedRepair.Ok;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildRecommendedRepairsFilter(global::System.Collections.Generic.IReadOnlyCollection<global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.RecommendedRepair> recommendedRepairs)
			{
				LinqKit.ExpressionStarter<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente> predicate = LinqKit.PredicateBuilder.New<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente>(true);
				foreach (global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.RecommendedRepair recommendedRepair in recommendedRepairs)
				{
					predicate.Or(tk => tk.RecommendedRepairs.HasFlag(recommendedRepair));
				}
				return predicate;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildZutrittAktivFilter(System.Boolean zutrittAktiv)
			{
				if (!zutrittAktiv)
				{
					return tk => tk.ZutrittAktiv == false && tk.Bauform == global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser;
				}
				return tk => tk.ZutrittAktiv == true || tk.Bauform != global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen.Aufbuchleser;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildOnlineKomponenteFilter(System.Boolean onlineKomponente)
			{
				return tk => tk.OnlineKomponente == onlineKomponente;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> SelectMandantenFilterExpression(global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> mandantenFilterExpression)
			{
				return mandantenFilterExpression;
			}

			internal int GetKomponentenId(global::blueControlAPI.Worker.BdeImport.BdeExistingTuerkomponenteInfo tk)
			{
				return tk.KomponentenId;
			}

			internal bool IsGeneralUsable(global::blueControlAPI.Datamodell.DbModell.Schliessmedium it)
			{
				if (!global::System.Object.ReferenceEquals(((global::System.Object)(it)), null))
				{
					if (it.General == true)
					{
						if (it.Gesperrt == false)
						{
							bool defekt = it.Defekt;
							return defekt == false;
						}
					}
				}
				return false;
			}

			internal bool IsVollstaendigGebucht(global::blueControlAPI.Datamodell.DbModell.Schliessmedium im)
			{
				return im.AIdBuchungen >= im.AId;
			}

			internal int ToAktorIndex(uint aktor)
			{
				return ((int)(aktor)) - 1;
			}

			internal long GetFirstAktorId(global::System.ValueTuple<blueControlAPI.Datamodell.DbModell.Aktor, blueControlAPI.Datamodell.DbModell.Aktor> t)
			{
				return t.Item1.Id;
			}

			internal blueControlAPI.Datamodell.DbModell.Aktor GetSecondAktor(global::System.ValueTuple<blueControlAPI.Datamodell.DbModell.Aktor, blueControlAPI.Datamodell.DbModell.Aktor> t)
			{
				return t.Item2;
			}

			internal long GetEinzelschliessungId(global::blueControlAPI.Datamodell.DbModell.Einzelschliessung einzelschliessung)
			{
				return einzelschliessung.Id;
			}

			internal uint GetKomponentenIdAsUInt(global::blueControlAPI.Datamodell.DbModell.Tuerkomponente tk)
			{
				return ((uint)(tk.KomponentenId));
			}

			internal string GetTuerTuername(global::blueControlAPI.Datamodell.DbModell.Tuerkomponente tk)
			{
				return tk.Tuer.Tuername;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildBauformFilter(global::blueControlAPI.Datamodell.DTO.TuerkomponenteDTO.Bauformen bauform)
			{
				return tk => tk.Bauform == bauform;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildNichtImDepotFilter()
			{
				return tk => tk.Depot == false;
			}

			internal global::System.Linq.Expressions.Expression<global::System.Func<global::blueControlAPI.Datamodell.DbModell.Tuerkomponente, System.Boolean>> BuildNichtDefektFilter()
			{
				return tk => tk.Defekt != true;
			}

			internal long GetIdOf(global::blueControlAPI.Datamodell.DbModell.Tuerkomponente t)
			{
				return t.Id;
			}

			internal long GetTuerkomponenteId(global::blueControlAPI.Datamodell.DbModell.Tuerkomponente tk)
			{
				return tk.Id;
			}
		}
	}
}
