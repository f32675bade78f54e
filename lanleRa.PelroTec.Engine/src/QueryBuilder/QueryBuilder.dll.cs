using System;
using System.Windows.Forms;
using System.ComponentModel;
using System.Drawing.Design;
using Microsoft.Win32;
using System.Security.Permissions;
using System.Security.Cryptography;
using System.Text;
using System.ComponentModel.Design;

namespace lanleRa.PelroTec.Engine.QueryBuilder
{
#if OLDER_COPY_REPEAT // repeats of BaseSQLBuilder.cs and Core.cs (LangTypeConverter): the Engine copies are built
	#region BaseSQLBuilder

[
	ToolboxItem(false)
]
public class BaseSQLBuilder : System.ComponentModel.Component
{
    private SQLBuilder fBuilder;
    private lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder fQueryBuilder;
    private lanleRa.PelroTec.Engine.QueryBuilder.QuoteAllIdentifiersChoices fQuoteAllIdentifiers;
    private System.EventHandler es;

    /// <summary>
    /// Handlers are kept in one combined delegate. Removing a handler that was never added leaves
    /// the list unchanged.
    /// </summary>
    public event System.EventHandler SQLUpdated
    {
        add
        {
            es = (System.EventHandler) System.Delegate.Combine(es, value);
        }
        remove
        {
            es = (System.EventHandler) System.Delegate.Remove(es, value);
        }
    }

    [System.ComponentModel.Browsable(false)]
    public string SQL
    {
        get
        {
            return GetSQL();
        }
    }

    [System.ComponentModel.Browsable(false)]
    public lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilder SQLBuilder
    {
        get
        {
            return fBuilder;
        }
    }

    [System.ComponentModel.Browsable(false)]
    public bool IsUpdating
    {
        get
        {
            return GetIsUpdating();
        }
    }

    [System.ComponentModel.DefaultValue(null)]
    public lanleRa.PelroTec.Engine.QueryBuilder.QueryBuilder QueryBuilder
    {
        get
        {
            return fQueryBuilder;
        }
        set
        {
            SetQueryBuilder(value);
        }
    }

    [System.ComponentModel.DefaultValue(80)]
    public int RightMargin
    {
        get
        {
            return GetRightMargin();
        }
        set
        {
            SetRightMargin(value);
        }
    }

    [System.ComponentModel.DefaultValue(KeywordFormat.FirstUpper)]
    public lanleRa.PelroTec.Engine.QueryBuilder.KeywordFormat KeywordFormat
    {
        get
        {
            return GetKeywordFormat();
        }
        set
        {
            SetKeywordFormat(value);
        }
    }

    [System.ComponentModel.DefaultValue(QuoteAllIdentifiersChoices.AsInQueryBuilder)]
    public lanleRa.PelroTec.Engine.QueryBuilder.QuoteAllIdentifiersChoices QuoteAllIdentifiers
    {
        get
        {
            return GetQuoteAllIdentifiers();
        }
        set
        {
            SetQuoteAllIdentifiers(value);
        }
    }

    [System.ComponentModel.DefaultValue(ObjectPrefixSkippingEnum.SkipAll)]
    public lanleRa.PelroTec.Engine.QueryBuilder.ObjectPrefixSkippingEnum ObjectPrefixSkipping
    {
        get
        {
            return GetObjectPrefixSkipping();
        }
        set
        {
            SetObjectPrefixSkipping(value);
        }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat MainQueryFormat
    {
        get
        {
            return GetMainFmt();
        }
        set
        {
            SetMainFmt(value);
        }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat ExpressionSubqueryFormat
    {
        get
        {
            return GetSubFmt();
        }
        set
        {
            SetSubFmt(value);
        }
    }

    [System.ComponentModel.TypeConverter(typeof(System.ComponentModel.ExpandableObjectConverter))]
    public lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat DerievedQueryFormat
    {
        get
        {
            return GetDerFmt();
        }
        set
        {
            SetDerFmt(value);
        }
    }

    [System.ComponentModel.DefaultValue(true)]
    public bool UseAltNames
    {
        get
        {
            return GetUseAltNames();
        }
        set
        {
            SetUseAltNames(value);
        }
    }

    [System.ComponentModel.DefaultValue(OuterKeywordInLinks.DontCare)]
    public lanleRa.PelroTec.Engine.QueryBuilder.OuterKeywordInLinks OuterKeywordInLinks
    {
        get
        {
            return GetOuterKeywordInLinks();
        }
        set
        {
            SetOuterKeywordInLinks(value);
        }
    }

    [System.ComponentModel.DefaultValue(true)]
    public bool ParenthesizeANDGroups
    {
        get
        {
            return GetParenthesizeANDGroups();
        }
        set
        {
            SetParenthesizeANDGroups(value);
        }
    }

    [System.ComponentModel.DefaultValue(false)]
    public bool ParenthesizeSingleCriterion
    {
        get
        {
            return GetParenthesizeSingleCriterion();
        }
        set
        {
            SetParenthesizeSingleCriterion(value);
        }
    }

    /// <summary>
    /// Format changes on the inner SQL builder are forwarded as SQLUpdated through
    /// QueryBuilder_FormatUpdated.
    /// </summary>
    public BaseSQLBuilder()
    {
        // CreateSQLBuilder is a virtual call made from the base constructor. An override runs
        // before the derived class's constructor body, so it cannot rely on fields that body sets.
        fBuilder = CreateSQLBuilder();
        fBuilder.Updated += new System.EventHandler(QueryBuilder_FormatUpdated);
    }

    /// <summary>
    /// Restores the default choice and, if a QueryBuilder is attached, takes its quoting at once.
    /// </summary>
    public void ResetQuoteAllIdentifiers()
    {
        fQuoteAllIdentifiers = QuoteAllIdentifiersChoices.AsInQueryBuilder;
        if (this.QueryBuilder != null)
        {
            fBuilder.QuoteIdentifiers = this.QueryBuilder.GetQuoteAllIdentifiersInternal();
        }
    }

    /// <summary>
    /// The designer serializes this property only when it differs from AsInQueryBuilder.
    /// </summary>
    private bool ShouldSerializeQuoteAllIdentifiers()
    {
        return fQuoteAllIdentifiers != QuoteAllIdentifiersChoices.AsInQueryBuilder;
    }

    /// <summary>
    /// This getter also copies the QueryBuilder's quoting into the SQL builder when the choice is
    /// AsInQueryBuilder. Reading the property therefore has that side effect.
    /// </summary>
    private lanleRa.PelroTec.Engine.QueryBuilder.QuoteAllIdentifiersChoices GetQuoteAllIdentifiers()
    {
        if ((this.QueryBuilder != null) && (fQuoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder))
        {
            fBuilder.QuoteIdentifiers = this.QueryBuilder.GetQuoteAllIdentifiersInternal();
        }
        return fQuoteAllIdentifiers;
    }

    private lanleRa.PelroTec.Engine.QueryBuilder.ObjectPrefixSkippingEnum GetObjectPrefixSkipping()
    {
        return fBuilder.ObjectPrefixSkipping;
    }

    private void SetObjectPrefixSkipping(ObjectPrefixSkippingEnum Value)
    {
        fBuilder.ObjectPrefixSkipping = Value;
    }

    /// <summary>
    /// Yes maps to All, and any other value except AsInQueryBuilder maps to IfNeed.
    /// AsInQueryBuilder with no QueryBuilder leaves the current quoting as it is.
    /// </summary>
    private void SetQuoteAllIdentifiers(QuoteAllIdentifiersChoices Value)
    {
        fQuoteAllIdentifiers = Value;
        if (fQuoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder)
        {
            if (this.QueryBuilder != null)
            {
                fBuilder.QuoteIdentifiers = this.QueryBuilder.GetQuoteAllIdentifiersInternal();
            }
        }
        else
        {
            if (fQuoteAllIdentifiers == QuoteAllIdentifiersChoices.Yes)
            {
                fBuilder.QuoteIdentifiers = IdentQuotation.All;
            }
            else
            {
                fBuilder.QuoteIdentifiers = IdentQuotation.IfNeed;
            }
        }
    }

    /// <summary>
    /// An empty string is returned when there is no QueryBuilder, or when the result AST is still
    /// null after generation. In sleep mode the QueryBuilder's own SQL text is returned instead of
    /// a rebuild with this component's format options.
    /// </summary>
    private string GetSQL()
    {
        if (this.QueryBuilder != null)
        {
            if (!this.QueryBuilder.SleepMode)
            {
                // The AST is generated lazily, only when it does not exist yet.
                if (!this.QueryBuilder.IsResultQueryASTGenerated())
                {
                    this.QueryBuilder.GenerateResultQueryAST();
                }
                if (this.QueryBuilder.ResultQueryAST != null)
                {
                    // EndBuild sits in finally so the builder leaves its build state even when
                    // BuildSQL throws. Result is read only after EndBuild.
                    fBuilder.BeginBuild();
                    try
                    {
                        this.QueryBuilder.ResultQueryAST.BuildSQL(fBuilder, fBuilder.MainQueryFormat);
                    }
                    finally
                    {
                        fBuilder.EndBuild();
                    }
                    return fBuilder.Result;
                }
                return "";
            }
            return this.QueryBuilder.SQL;
        }
        return "";
    }

    /// <summary>
    /// Assigning the same instance does nothing, which avoids a duplicate listener registration and
    /// a spurious SQLUpdated event.
    /// </summary>
    private void SetQueryBuilder(QueryBuilder Value)
    {
        if (! object.ReferenceEquals(fQueryBuilder, Value))
        {
            if (fQueryBuilder != null)
            {
                // Unregister from the old QueryBuilder first, so it stops notifying this
                // component.
                fQueryBuilder.fSQLListeners.Remove(this);
            }
            fQueryBuilder = Value;
            if (fQueryBuilder != null)
            {
                // Quoting is resolved before registering and raising SQLUpdated, so handlers that
                // read SQL see the new setting.
                if (fQuoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder)
                {
                    fBuilder.QuoteIdentifiers = this.QueryBuilder.GetQuoteAllIdentifiersInternal();
                }
                else
                {
                    if (fQuoteAllIdentifiers == QuoteAllIdentifiersChoices.Yes)
                    {
                        fBuilder.QuoteIdentifiers = IdentQuotation.All;
                    }
                    else
                    {
                        fBuilder.QuoteIdentifiers = IdentQuotation.IfNeed;
                    }
                }
                fQueryBuilder.fSQLListeners.Add(this);
                OnSQLUpdated();
            }
        }
    }

    private lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat GetDerFmt()
    {
        return fBuilder.FromSubQueryFormat;
    }

    private lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat GetMainFmt()
    {
        return fBuilder.MainQueryFormat;
    }

    private int GetRightMargin()
    {
        return fBuilder.RightMargin;
    }

    private lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat GetSubFmt()
    {
        return fBuilder.ExpressionsSubQueryFormat;
    }

    private void SetDerFmt(lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat Value)
    {
        fBuilder.FromSubQueryFormat = Value;
    }

    private void SetMainFmt(lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat Value)
    {
        fBuilder.MainQueryFormat = Value;
    }

    private void SetRightMargin(int Value)
    {
        fBuilder.RightMargin = Value;
    }

    private void SetSubFmt(lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilderSelectFormat Value)
    {
        fBuilder.ExpressionsSubQueryFormat = Value;
    }

    private bool GetIsUpdating()
    {
        return fBuilder.IsUpdating;
    }

    private lanleRa.PelroTec.Engine.QueryBuilder.KeywordFormat GetKeywordFormat()
    {
        return fBuilder.KeywordFormat;
    }

    private void SetKeywordFormat(KeywordFormat Value)
    {
        fBuilder.KeywordFormat = Value;
    }

    /// <summary>
    /// Re-derives identifier quoting on every notification, because the QueryBuilder's own setting
    /// can change between updates. With AsInQueryBuilder but no QueryBuilder, the else branch
    /// applies and quoting becomes IfNeed.
    /// </summary>
    public void OnSQLUpdated()
    {
        if ((fQuoteAllIdentifiers == QuoteAllIdentifiersChoices.AsInQueryBuilder) && (fQueryBuilder != null))
        {
            fBuilder.QuoteIdentifiers = fQueryBuilder.GetQuoteAllIdentifiersInternal();
        }
        else
        {
            if (fQuoteAllIdentifiers == QuoteAllIdentifiersChoices.Yes)
            {
                fBuilder.QuoteIdentifiers = IdentQuotation.All;
            }
            else
            {
                fBuilder.QuoteIdentifiers = IdentQuotation.IfNeed;
            }
        }
        if (es != null)
        {
            es(this, System.EventArgs.Empty);
        }
    }

    protected void QueryBuilder_FormatUpdated(object Sender, System.EventArgs e)
    {
        OnSQLUpdated();
    }

    /// <summary>
    /// Pairs with EndUpdate on the inner SQL builder. Calls should be balanced so IsUpdating
    /// returns to false.
    /// </summary>
    public void BeginUpdate()
    {
        fBuilder.BeginUpdate();
    }

    public void EndUpdate()
    {
        fBuilder.EndUpdate();
    }

    private bool GetUseAltNames()
    {
        return fBuilder.UseAltNames;
    }

    private void SetUseAltNames(bool Value)
    {
        fBuilder.UseAltNames = Value;
    }

    private lanleRa.PelroTec.Engine.QueryBuilder.OuterKeywordInLinks GetOuterKeywordInLinks()
    {
        return fBuilder.OuterKeywordInLinks;
    }

    private void SetOuterKeywordInLinks(OuterKeywordInLinks Value)
    {
        fBuilder.OuterKeywordInLinks = Value;
    }

    /// <summary>
    /// Derived components supply the concrete SQL builder here. Every property on this class reads
    /// or writes through the instance it returns.
    /// </summary>
    protected virtual lanleRa.PelroTec.Engine.QueryBuilder.SQLBuilder CreateSQLBuilder()
    {
        return null;
    }

    private bool GetParenthesizeANDGroups()
    {
        return this.SQLBuilder.ParenthesizeANDGroups;
    }

    private bool GetParenthesizeSingleCriterion()
    {
        return this.SQLBuilder.ParenthesizeSingleCriterion;
    }

    private void SetParenthesizeANDGroups(bool AValue)
    {
        this.SQLBuilder.ParenthesizeANDGroups = AValue;
    }

    private void SetParenthesizeSingleCriterion(bool AValue)
    {
        this.SQLBuilder.ParenthesizeSingleCriterion = AValue;
    }
}

	#endregion

	#region LangTypeConverter

/// <summary>
/// Restricts the edited string to the languages listed by the Localizer. The exclusive flag makes
/// the designer show a drop-down instead of free text.
/// </summary>
internal class LangTypeConverter : System.ComponentModel.StringConverter
{

    public override bool GetStandardValuesSupported(System.ComponentModel.ITypeDescriptorContext context)
    {
        return true;
    }

    public override bool GetStandardValuesExclusive(System.ComponentModel.ITypeDescriptorContext context)
    {
        return true;
    }

    public override System.ComponentModel.TypeConverter.StandardValuesCollection GetStandardValues(System.ComponentModel.ITypeDescriptorContext context)
    {
        return new System.ComponentModel.TypeConverter.StandardValuesCollection(lanleRa.PelroTec.Engine.QueryBuilder.Helpers.Localizer.Languages);
    }
}

	#endregion
#endif

	#region BaseParser

/// <summary>
/// Base for parsers that first collect alternative parse paths as waypoint lists (the WayCalc
/// methods) and then replay a chosen path through CurrentWay (the Parse methods).
/// </summary>
public abstract partial class BaseParser
{

    private lanleRa.PelroTec.Engine.QueryBuilder.BaseSQLContext fSQLContext;
    protected lanleRa.PelroTec.Engine.QueryBuilder.BaseScanner Scanner;
    protected int fLastGoodToken;
    protected int tnum;
    protected Token t;
    protected int wpnum;
    protected WayPointList CurrentWay;
    public int ServerVersion;
    protected bool fStrictLogicalExpressions = true;

    public BaseSQLContext SQLContext => fSQLContext;

    public int BadToken => GetBadToken();

    [System.ComponentModel.DefaultValue(true)]
    public bool StrictLogicalExpressions { get => fStrictLogicalExpressions; set => fStrictLogicalExpressions = value; }

    /// <summary>
    /// The way list is borrowed from the shared cache for the parser's lifetime.
    /// </summary>
    public BaseParser(BaseScanner scanner, BaseSQLContext sqlContext)
    {
        Scanner = scanner;
        fSQLContext = sqlContext;
        CurrentWay = Helpers.WayPointListCache.Get();
    }

    /// <summary>
    /// Returns the borrowed way list to the cache when the parser is finalized. The field is
    /// cleared so the list is not referenced from here afterwards.
    /// </summary>
    ~BaseParser()
    {
        Helpers.WayPointListCache.Put(CurrentWay);
        CurrentWay = null;
    }

    public abstract void ParseSelectWayCalc(WayPointList ways);
    public abstract SQLSelectStatement ParseSelect();
    public abstract void ParseObjectNameWayCalc(WayPointList ways);
    public abstract SQLDatabaseObject ParseObjectName();
    public abstract void ParseExpressionWayCalc(WayPointList ways);
    public abstract SQLExpressionItem ParseExpression();
    public abstract void ParseSelectItemWayCalc(WayPointList ways);
    public abstract SQLSelectItem ParseSelectItem();
    public abstract void ParseLogicalExpressionWayCalc(WayPointList ways);
    public abstract SQLExpressionItem ParseLogicalExpression();
    public abstract void ParseFromSourceWayCalc(WayPointList ways);
    public abstract SQLFromSource ParseFromSource();
    public abstract void ParseIdentifierWayCalc(WayPointList ways);
    public abstract AstTokenIdentifier ParseIdentifier();

    /// <summary>
    /// Keeps only the alternative parse ends whose next token (one past the waypoint's TokenNum)
    /// has a kind in tokens. The list is filtered in place. An empty list returns false without
    /// touching the scanner.
    /// </summary>
    protected bool CheckLAToken(WayPointList ends, params int[] tokens)
    {
        if (ends.Count == 0)
        {
            return false;
        }
        else
        {
            WayPoint lLastWay;
            Token lNextToken;

                // The loop walks backwards so that Delete(I) only shifts entries that have already
                // been checked. A forward loop would skip the entry that slides into slot I.
                for (var I = ends.Count - 1; I >= 0; I += (-1))
                {
                    lLastWay = (WayPoint)ends[I];
                    lNextToken = Scanner.GetToken(lLastWay.TokenNum + 1);
                    if (Array.IndexOf(tokens, lNextToken.kind) == -1)
                    {
                        ends.Delete(I);
                    }
                }
            return (ends.Count > 0);
        }
    }

    /// <summary>
    /// Single-kind form of the filter above. It returns true only if at least one end survives.
    /// </summary>
    protected bool CheckLAToken(WayPointList ends, int token)
    {
        if (ends.Count == 0)
        {
            return false;
        }
        else
        {
            WayPoint lLastWay;
            Token lNextToken;

                for (var I = ends.Count - 1; I >= 0; I += (-1))
                {
                    lLastWay = (WayPoint)ends[I];
                    lNextToken = Scanner.GetToken(lLastWay.TokenNum + 1);
                    if (lNextToken.kind != token)
                    {
                        ends.Delete(I);
                    }
                }
            return (ends.Count > 0);
        }
    }

    /// <summary>
    /// Inverse filter: an end is dropped when its next token's kind is in tokens, and kept
    /// otherwise.
    /// </summary>
    protected bool CheckLANotToken(WayPointList ends, params int[] tokens)
    {
        if (ends.Count == 0)
        {
            return false;
        }
        else
        {
            WayPoint lLastWay;
            Token lNextToken;

                for (var I = ends.Count - 1; I >= 0; I += (-1))
                {
                    lLastWay = (WayPoint)ends[I];
                    lNextToken = Scanner.GetToken(lLastWay.TokenNum + 1);
                    if (Array.IndexOf(tokens, lNextToken.kind) >= 0)
                    {
                        ends.Delete(I);
                    }
                }
            return (ends.Count > 0);
        }
    }

    protected bool CheckLANotToken(WayPointList ends, int token)
    {
        if (ends.Count == 0)
        {
            return false;
        }
        else
        {
            WayPoint lLastWay;
            Token lNextToken;

                for (var I = ends.Count - 1; I >= 0; I += (-1))
                {
                    lLastWay = (WayPoint)ends[I];
                    lNextToken = Scanner.GetToken(lLastWay.TokenNum + 1);
                    if (lNextToken.kind == token)
                    {
                        ends.Delete(I);
                    }
                }
            return (ends.Count > 0);
        }
    }

    /// <summary>
    /// Drops ends whose next token text is in strings. Array.IndexOf uses string equality here, so
    /// the match is ordinal and case-sensitive ("FROM" does not remove "from").
    /// </summary>
    protected bool CheckLANotIn(WayPointList ends, string[] strings)
    {
        if (ends.Count == 0)
        {
            return false;
        }
        else
        {
            WayPoint lLastWay;
            Token lNextToken;

                for (var I = ends.Count - 1; I >= 0; I += (-1))
                {
                    lLastWay = (WayPoint)ends[I];
                    lNextToken = Scanner.GetToken(lLastWay.TokenNum + 1);
                    if (Array.IndexOf(strings, lNextToken.val) >= 0)
                    {
                        ends.Delete(I);
                    }
                }
            return (ends.Count > 0);
        }
    }

    /// <summary>
    /// Extends every alternative end by one step that carries data. The list keeps the same count
    /// and order.
    /// </summary>
    public void AddWayNode(WayPointList ends, int data)
    {
        if (ends.Count == 0)
        {
        }
        else
        {
            WayPoint lOldWay, lNewWay;

                for (var I = 0; I < ends.Count; I++)
                {
                    lOldWay = (WayPoint)ends[I];
                    // The new node is taken from the cache with the old node as its source before
                    // the old node is released. This keeps the old node's count above zero while
                    // the new one is built from it.
                    lNewWay = Helpers.WayPointCache.Get(lOldWay, data);
                    lOldWay._Release();
                    // Every node held in ends carries one reference added here. It is balanced by
                    // the _Release on the next extension.
                    lNewWay._AddRef();
                    ends[I] = lNewWay;
                }
        }
    }

    /// <summary>
    /// Appends one extended node per end to result and leaves ends unchanged. With an empty ends,
    /// result is not touched.
    /// </summary>
    public void ListAddWithWayNode(WayPointList result, WayPointList ends, int data)
    {
        if (ends.Count == 0)
        {
        }
        else
        {
            for (var I = 0; I < ends.Count; I++)
            {
                result.Add(Helpers.WayPointCache.Get((WayPoint)ends[I], data));
            }
        }
    }

    /// <summary>
    /// Advances to and caches the next token. It must not be called before UnrollWay has reset
    /// tnum, or the token index continues from the previous parse.
    /// </summary>
    public void Get()
    {
        tnum++;
        t = Scanner.GetToken(tnum);
    }

    /// <summary>
    /// The first token after the furthest point that any path matched. After UnrollWay,
    /// fLastGoodToken is -1, so this is 0 until Expect records progress.
    /// </summary>
    private int GetBadToken()
    {
        return fLastGoodToken + 1;
    }

    /// <summary>
    /// Drops every end whose next token is not of kind n. Among the survivors, the furthest
    /// TokenNum is recorded as the last good token. For example, if the surviving ends sit at
    /// tokens 4 and 6, fLastGoodToken becomes 6 and BadToken reports 7.
    /// </summary>
    public void Expect(WayPointList ends, int n)
    {
        if (ends.Count == 0)
        {
        }
        else
        {
            WayPoint lLastWay;
            Token lExpectedToken;

                for (var I = ends.Count - 1; I >= 0; I += (-1))
                {
                    lLastWay = (WayPoint)ends[I];
                    lExpectedToken = Scanner.GetToken(lLastWay.NextToken());
                    if (lExpectedToken.kind != n)
                    {
                        ends.Delete(I);
                    }
                    else if (lLastWay.TokenNum > fLastGoodToken)
                    {
                        fLastGoodToken = lLastWay.TokenNum;
                    }
                }
        }
    }

    /// <summary>
    /// Rebuilds the chosen path root-first by inserting each ancestor at index 0. A chain root
    /// -&gt; a -&gt; b becomes [root, a, b].
    /// </summary>
    public void UnrollWay(WayPoint wp)
    {
        CurrentWay.Clear();
        while ((wp != null))
        {
            CurrentWay.Insert(0, wp);
            wp = wp.Parent;
        }
        // Counters are reset to -1 so that the first GetWayNode returns index 0 and the first Get
        // reads token 0.
        wpnum = -1;
        t = null;
        tnum = -1;
        fLastGoodToken = -1;
    }

    /// <summary>
    /// Concatenates each node's Data from root to leaf with no separator. Data 1, 2, 3 gives "123".
    /// </summary>
    public static string UnrollWayStr(WayPoint wp)
    {
        System.Text.StringBuilder Result = new System.Text.StringBuilder();
        while ((wp != null))
        {
            Result.Insert(0, wp.Data.ToString());
            wp = wp.Parent;
        }
        return Result.ToString();
    }

    /// <summary>
    /// Hands out the nodes of CurrentWay in order, one per call. The replay must consume them in
    /// the same order the WayCalc pass created them.
    /// </summary>
    public WayPoint GetWayNode()
    {
        wpnum++;
        return (WayPoint)CurrentWay[wpnum];
    }

    public bool IsIDS(int i)
    {
        return true;
    }
}
	#endregion
}
