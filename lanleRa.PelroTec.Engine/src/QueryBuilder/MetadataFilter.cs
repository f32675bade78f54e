/*
 * Holds an ordered list of include and exclude rules that limit which schemas and objects (tables,
 * views, procedures and synonyms) the query builder offers. Each MetadataFilterItem carries a
 * schema mask, an object mask, a case-sensitivity flag for each mask, the object kinds it applies
 * to, and whether it excludes. CreatePrefilterCondition turns the rules into a SQL boolean
 * expression to embed in a metadata query. FilterMetadataObject checks them against an object that
 * is already loaded, accepting it when it matches at least one applicable include rule (if any
 * exist) and no applicable exclude rule.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Text;
using System.Windows.Forms;
using DevExpress.XtraTreeList;
using DevExpress.Utils;
using Helpers = lanleRa.PelroTec.Engine.QueryBuilder.Helpers;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
    /// <summary>
    /// Add and Insert create a default item (both masks are the many-chars wildcard, it applies to
    /// all kinds, and it is an include rule) and return it so the caller can set it up in place.
    /// </summary>
    public class MetadataFilter : List<MetadataFilterItem>
    {
		public MetadataFilterItem Add()
		{
			MetadataFilterItem item = new MetadataFilterItem();
			base.Add(item);
			return item;
		}

		public MetadataFilterItem Insert(int index)
		{
			MetadataFilterItem item = new MetadataFilterItem();
			base.Insert(index, item);
			return item;
		}

		/// <summary>
		/// Converts a filter mask into a SQL LIKE pattern. The filter's many-chars and single-char
		/// symbols become stringWildCard and charWildCard. Text inside [...] or double quotes is
		/// copied as-is with the delimiters dropped, so wildcard symbols there are not translated.
		/// Single quotes are doubled at the end so the result can go inside a quoted literal. For
		/// example, [ab]c gives abc and O'Brien gives O''Brien.
		/// </summary>
		private string ReplaceWildCards(string stringWildCard, string charWildCard, string str)
		{
			StringBuilder s = new StringBuilder();

			for (int i = 0; i < str.Length; i++)
			{
				if (str[i] == Helpers.chrFilterManyChars)
				{
					s.Append(stringWildCard);
				}
				else if (str[i] == Helpers.chrFilterSingleChar)
				{
					s.Append(charWildCard);
				}
				else if (str[i] == '[')
				{
					// An unterminated bracket or quote copies the rest of the mask. Otherwise the
					// for loop's own i++ steps past the closing delimiter.
					i = i + 1;
					while ((i < str.Length)
						&& (str[i] != ']'))
					{
						s.Append(str[i]);
						i = i + 1;
					}
				}
				else if (str[i] == '\"')
				{
					i = i + 1;
					while ((i < str.Length)
						&& (str[i] != '\"'))
					{
						s.Append(str[i]);
						i = i + 1;
					}
				}
				else
					s.Append(str[i]);
			}


			return s.ToString().Replace("'", "''");
		}

		/// <summary>
		/// Builds a condition for objects of kind forObjects. An item applies when its ApplyFor
		/// contains every bit of forObjects. Each include item gives LIKE tests on schemaFieldName
		/// and/or objectFieldName, joined by and, and the include items are joined by or. Exclude
		/// items give NOT LIKE tests joined by or, and the exclude items are joined by and. The two
		/// groups are then combined with and. The field names are inserted as given, and an empty
		/// result means no restriction.
		/// </summary>
		public string CreatePrefilterCondition(BaseSQLContext sqlContext, string schemaFieldName, string objectFieldName, MetadataFilterApplyFor forObjects, string stringWildCard, string charWildCard)
		{
			string result;
			MetadataFilterItem filterItem;
			string postfilterAllowCondition, postfilterDenyCondition;

			string postfilterAllowSchemaCondition;
			string postfilterAllowObjectCondition;
			string postfilterDenySchemaCondition;
			string postfilterDenyObjectCondition;

			string postfilterAllowConditions = "";
			string postfilterDenyConditions = "";

			string upperCaseFunction = sqlContext.SyntaxProvider.GetUpperCaseFunctionName();

			for (int i = 0; i < Count; i++)
			{
				filterItem = this[i];

				if ((filterItem.ApplyFor & forObjects) == forObjects && (!filterItem.Exclude))
				{
					postfilterAllowSchemaCondition = "";
					// A mask that is empty or is just the many-chars wildcard adds no test for
					// that side, so such an item contributes nothing.
					if (!string.IsNullOrEmpty(filterItem.SchemaMask) && filterItem.SchemaMask != Helpers.chrFilterManyChars.ToString())
					{
						// Case-insensitive masks wrap both the column and the pattern in the
						// provider's upper-case function F, giving (F(sch) like F('dbo')).
						if (filterItem.SchemaMaskCaseSensitive)
							postfilterAllowSchemaCondition = '(' + schemaFieldName + " like '" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.SchemaMask) + "')";
						else
							postfilterAllowSchemaCondition = '(' + upperCaseFunction + '(' + schemaFieldName + ") like " + upperCaseFunction + "('" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.SchemaMask) + "'))";
					}

					postfilterAllowObjectCondition = "";
					if (!string.IsNullOrEmpty(filterItem.ObjectMask) && filterItem.ObjectMask != Helpers.chrFilterManyChars.ToString())
					{
						if (filterItem.ObjectMaskCaseSensitive)
							postfilterAllowObjectCondition = '(' + objectFieldName + " like '" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.ObjectMask) + "')";
						else
							postfilterAllowObjectCondition = '(' + upperCaseFunction + '(' + objectFieldName + ") like " + upperCaseFunction + "('" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.ObjectMask) + "'))";
					}

					if (postfilterAllowSchemaCondition != "" && postfilterAllowObjectCondition != "")
						postfilterAllowCondition = '(' + postfilterAllowSchemaCondition + ") and (" + postfilterAllowObjectCondition + ')';
					else if (postfilterAllowSchemaCondition != "")
						postfilterAllowCondition = postfilterAllowSchemaCondition;
					else if (postfilterAllowObjectCondition != "")
						postfilterAllowCondition = postfilterAllowObjectCondition;
					else
						postfilterAllowCondition = "";

					if (postfilterAllowCondition != "")
					{
						// The parts are already in parentheses, so or needs no spaces around it.
						// Two include items with object masks A and B give (obj like 'A')or(obj
						// like 'B').
						if (postfilterAllowConditions != "") postfilterAllowConditions = postfilterAllowConditions + "or";
						postfilterAllowConditions = postfilterAllowConditions + postfilterAllowCondition;
					}
				}
			}

			// The second pass builds exclude items the same way, using not like.
			for (int i = 0; i < Count; i++)
			{
				filterItem = this[i];

				if ((filterItem.ApplyFor & forObjects) == forObjects && (filterItem.Exclude))
				{
					postfilterDenySchemaCondition = "";
					if (!string.IsNullOrEmpty(filterItem.SchemaMask) && filterItem.SchemaMask != Helpers.chrFilterManyChars.ToString())
					{
						if (filterItem.SchemaMaskCaseSensitive)
							postfilterDenySchemaCondition = '(' + schemaFieldName + " not like '" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.SchemaMask) + "')";
						else
							postfilterDenySchemaCondition = '(' + upperCaseFunction + '(' + schemaFieldName + ") not like " + upperCaseFunction + "('" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.SchemaMask) + "'))";
					}

					postfilterDenyObjectCondition = "";
					if (!string.IsNullOrEmpty(filterItem.ObjectMask) && filterItem.ObjectMask != Helpers.chrFilterManyChars.ToString())
					{
						if (filterItem.ObjectMaskCaseSensitive)
							postfilterDenyObjectCondition = '(' + objectFieldName + " not like '" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.ObjectMask) + "')";
						else
							postfilterDenyObjectCondition = '(' + upperCaseFunction + '(' + objectFieldName + ") not like " + upperCaseFunction + "('" + ReplaceWildCards(stringWildCard, charWildCard, filterItem.ObjectMask) + "'))";
					}

					if (postfilterDenySchemaCondition != "" && postfilterDenyObjectCondition != "")
						postfilterDenyCondition = '(' + postfilterDenySchemaCondition + ") or (" + postfilterDenyObjectCondition + ')';
					else if (postfilterDenySchemaCondition != "")
						postfilterDenyCondition = postfilterDenySchemaCondition;
					else if (postfilterDenyObjectCondition != "")
						postfilterDenyCondition = postfilterDenyObjectCondition;
					else
						postfilterDenyCondition = "";

					if (postfilterDenyCondition != "")
					{
						// Exclusions are joined with and, so each one narrows the result further.
						if (postfilterDenyConditions != "") postfilterDenyConditions = postfilterDenyConditions + "and";
						postfilterDenyConditions = postfilterDenyConditions + postfilterDenyCondition;
					}
				}
			}


			if (postfilterAllowConditions != "" && postfilterDenyConditions != "")
				result = "(" + postfilterAllowConditions + ") and (" + postfilterDenyConditions + ')';
			else if (postfilterAllowConditions != "")
				result = postfilterAllowConditions;
			else if (postfilterDenyConditions != "")
				result = postfilterDenyConditions;
			else
				result = "";

			return result;
		}


        /// <summary>
        /// Returns whether obj passes the filter in memory. An empty filter, or an object that is
        /// not a table, view, procedure or synonym, is always accepted.
        /// </summary>
        public bool FilterMetadataObject( MetadataObject obj )
        {
            bool accept = true;
            
            if ( Count > 0 )
            {
                MetadataFilterItem filterItem;
                MetadataFilterApplyFor applyForObj;

                if ( obj is MetadataTable )
                    applyForObj = MetadataFilterApplyFor.Tables;
                else if ( obj is MetadataView )
                    applyForObj = MetadataFilterApplyFor.Views;
                else if ( obj is MetadataProcedure )
                    applyForObj = MetadataFilterApplyFor.Procedures;
                else if ( obj is MetadataSynonym )
                    applyForObj = MetadataFilterApplyFor.Synonyms;
                else
                    return true;

                // done records whether any include item applied to this kind. If none did, the
                // include pass adds no restriction; for example, a list holding only an include
                // item for Tables still accepts a view.
                bool allow = false;
                bool done = false;

                for ( int i = 0; i < Count; i++ )
                {
                    filterItem = this[i];

                    if ((filterItem.Exclude == false) && ((filterItem.ApplyFor & applyForObj) == applyForObj))
                    {
						done = true;
						string mask = filterItem.SchemaMask;
						// The schema is checked first, and the object mask only if the schema
						// passed, so an item allows the object only when both sides match. Empty
						// or wildcard masks match anything without calling MatchesMask.
						allow = (string.IsNullOrEmpty(mask) || mask == Helpers.chrFilterManyChars.ToString());

						if (!allow)
							allow = Helpers.MatchesMask(mask, obj.Schema.Token, filterItem.SchemaMaskCaseSensitive);

						if (allow)
						{
							mask = filterItem.ObjectMask;
							allow = string.IsNullOrEmpty(mask) || mask == Helpers.chrFilterManyChars.ToString();

							if (!allow)
								allow = Helpers.MatchesMask(mask, obj.Name.Token, filterItem.ObjectMaskCaseSensitive);
                       } 

                       // The first matching include item is enough.
                       if (allow)
                           break;
                    }
                }

                // Include items existed for this kind, but none of them matched.
                if (done && !allow)
                    return false;

                // The exclude pass mirrors the include pass: a single applicable exclude item
                // whose schema and object masks both match rejects the object.
                bool deny = false;
                done = false;

                for ( int i = 0; i < Count; i++ )
                {
                    filterItem = this[i];

                    if ((filterItem.Exclude == true) && ((filterItem.ApplyFor & applyForObj) == applyForObj))
                    {
						done = true;
						string mask = filterItem.SchemaMask;
						deny = string.IsNullOrEmpty(mask) || mask == Helpers.chrFilterManyChars.ToString();

                       if (!deny)
							deny = Helpers.MatchesMask(mask, obj.Schema.Token, filterItem.SchemaMaskCaseSensitive);

                       if (deny)
						{
							mask = filterItem.ObjectMask;
							deny = string.IsNullOrEmpty(mask) || mask == Helpers.chrFilterManyChars.ToString();

							if (!deny)
								deny = Helpers.MatchesMask(mask, obj.Name.Token, filterItem.ObjectMaskCaseSensitive);
                        } 

                        if (deny)
                            break;
                    }
                }

                accept = !( done && deny );
            }

            return accept;
        }
    }

    /// <summary>
    /// A single filter rule. By default it matches everything for every kind, case-sensitively, as
    /// an include rule.
    /// </summary>
    public class MetadataFilterItem
    {
        private string _schemaMask;
        private string _objectMask;
        private bool _exclude;
        private MetadataFilterApplyFor _applyFor = Helpers.MetadataFilterApplyForAll;
        private bool _schemaMaskCaseSensitive = true;
        private bool _objectMaskCaseSensitive = true;

        public MetadataFilterItem()
        {
			_schemaMask = Helpers.chrFilterManyChars.ToString();
			_objectMask = Helpers.chrFilterManyChars.ToString();
        }

        /// <summary>
        /// EnumConverter and Visible serialization let designers and property grids edit and save
        /// the flags value.
        /// </summary>
        [TypeConverter(typeof(EnumConverter))]
        [DesignerSerializationVisibility(DesignerSerializationVisibility.Visible)]
        public MetadataFilterApplyFor ApplyFor
        {
            get
            {
                return _applyFor;
            }
            set
            {
                _applyFor = value;
            }
        }

        public string SchemaMask
        {
            get
            {
                return _schemaMask;
            }
            set
            {
                _schemaMask = value;
            }
        }

        public string ObjectMask
        {
            get
            {
                return _objectMask;
            }
            set
            {
                _objectMask = value;
            }
        }

        public bool Exclude
        {
            get
            {
                return _exclude;
            }
            set
            {
                _exclude = value;
            }
        }

        /// <summary>
        /// DefaultValue(true) matches the field initializer, so designers treat true as the
        /// unchanged value.
        /// </summary>
        [DefaultValue(true)]
        public bool SchemaMaskCaseSensitive
        {
            get
            {
                return _schemaMaskCaseSensitive;
            }
            set
            {
                _schemaMaskCaseSensitive = value;
            }
        }

        [DefaultValue(true)]
        public bool ObjectMaskCaseSensitive
        {
            get
            {
                return _objectMaskCaseSensitive;
            }
            set
            {
                _objectMaskCaseSensitive = value;
            }
        }

        /// <summary>
        /// Builds a short label: + or - for include or exclude, the schema mask followed by a dot
        /// when it is set, the object mask (or % when it is empty), then the kinds in parentheses.
        /// For example, an exclude item with schema dbo, object Log and ApplyFor Tables|Views gives
        /// - dbo.Log(T,V), and ApplyFor equal to MetadataFilterApplyForAll gives (All).
        /// </summary>
        public override string ToString()
        {
            StringBuilder sb = new StringBuilder();
            StringBuilder kindsText = new StringBuilder();

            if (!Exclude)
                sb.Append("+ ");
            else
                sb.Append("- ");

            if (!string.IsNullOrEmpty(SchemaMask))
				sb.Append(SchemaMask + ".");

            if (!string.IsNullOrEmpty(ObjectMask))
				sb.Append(ObjectMask);
            else
                sb.Append("%");

            if (ApplyFor == Helpers.MetadataFilterApplyForAll)
                kindsText.Append("All");
            else
            {
                if ((_applyFor & MetadataFilterApplyFor.Tables) == MetadataFilterApplyFor.Tables)
                {
                    kindsText.Append("T");
                }
                if ((_applyFor & MetadataFilterApplyFor.Views) == MetadataFilterApplyFor.Views)
                {
                    if (kindsText.Length > 0) kindsText.Append(",");
                    kindsText.Append("V");
                }
                if ((_applyFor & MetadataFilterApplyFor.Procedures) == MetadataFilterApplyFor.Procedures)
                {
                    if (kindsText.Length > 0) kindsText.Append(",");
                    kindsText.Append("P");
                }
                if ((_applyFor & MetadataFilterApplyFor.Synonyms) == MetadataFilterApplyFor.Synonyms)
                {
                    if (kindsText.Length > 0) kindsText.Append(",");
                    kindsText.Append("S");
                }
            }


            sb.Append('(');
            sb.Append(kindsText);
            sb.Append(')');

            return sb.ToString();
        }

		/// <summary>
		/// Copies all six settings from another MetadataFilterItem. Any other kind of source leaves
		/// this item unchanged.
		/// </summary>
		public void Assign(object source)
        {
            if (source is MetadataFilterItem)
            {
                _applyFor = ((MetadataFilterItem)source).ApplyFor;
                _schemaMask = ((MetadataFilterItem)source).SchemaMask;
                _schemaMaskCaseSensitive = ((MetadataFilterItem)source).SchemaMaskCaseSensitive;
                _objectMask = ((MetadataFilterItem)source).ObjectMask;
                _objectMaskCaseSensitive = ((MetadataFilterItem)source).ObjectMaskCaseSensitive;
                _exclude = ((MetadataFilterItem)source).Exclude;
            }
        }
    }
}
