/*
 * Sets up a desktop application for the Ponto module and defines EventoPonto records, which are
 * stored as XML. Each EventoPonto holds scalar settings, a list of EventoFolha ids and a list of
 * per-table EventoFolha id lists. EventoPontoBiz checks that a company is open and forwards each
 * call to one shared EventoPontoDataService, wrapping unexpected errors. The data service reads
 * and writes two evPonto.xml files through caches: one in the company data directory and one in
 * the module directory. A private assistant converts between records and XML elements. Restaura
 * copies the module file's records into the company file, linking them through IdPadrao.
 */
namespace PNConv1
{using System;using System.Collections;using System.Runtime.InteropServices;using System.Xml;using WK;using WK.Windows;using WK.Radar;using WK.Radar.Windows;using WK.Radar.Ponto.Objetos;using WK.Radar.Ponto.Biz;using WK.Radar.Data;using WK.Radar.Biz;using WK.Xml;public class EntryPoint
{
/// <summary>
/// Runs on a single-threaded apartment, which Windows Forms and COM UI code need. It configures the
/// application before handing control to its message loop.
/// </summary>
[STAThread]	public static void Main()
	{
		RadarWinApp app = new RadarWinApp();
		app.Titulo = "Converte Radar Ponto";
		app.Nome = "Converte Radar Ponto";
		// Set before Run so that code running under the form already sees the Ponto module.
		RadarInstance.Modulo = WK.Radar.Modulo.Ponto;
		app.Run(typeof(MainForm));
	}
}

/// <summary>
/// Serializable, and exposed to COM with a dual class interface; the XML assistant further down
/// handles persistence.
/// </summary>
[Serializable]
[ClassInterface(ClassInterfaceType.AutoDual)]
public class EventoPonto
    : WKObject
    {
	public EventoPonto()
	{
	}

	/// <summary>
	/// Copy constructor used by CloneObject and by Restaura. The EventoFolha id array reference is
	/// shared with src rather than duplicated. AdicionaIdEventoFolha always builds a new array
	/// instead of writing into the old one, so appending on either object leaves the other
	/// unchanged.
	/// </summary>
	public EventoPonto(EventoPonto src)
	{
		this.Id = src.Id;
		this.IdPadrao = src.IdPadrao;
		this.Codigo = src.Codigo;
		this.Descricao = src.Descricao;


		this.idsEventosFolha = src.idsEventosFolha;
		this.eventosFolhaTabela = CollectionHelper.CloneList(src.eventosFolhaTabela);

		this.IdSituacaoAfastamento = src.IdSituacaoAfastamento;
		
		this.tipoInfluenciaBancoHoras = src.tipoInfluenciaBancoHoras;

		this.tipo = src.Tipo;
		this.percentualACJEF = src.PercentualACJEF;
		
		this.perdeDSR = src.perdeDSR;
		this.geraOcorrencia = src.GeraOcorrencia;
		this.PercentualNormal = src.PercentualNormal;
		this.PercentualCompensado = src.PercentualCompensado;
		this.PercentualDSR = src.PercentualDSR;
		this.PercentualFeriado = src.PercentualFeriado;
		this.PercentualDiaNulo = src.PercentualDiaNulo;
	}

	private ushort id;
	public ushort Id
	{
		get { return id; }
		set { id = value; }
	}

	private ushort idPadrao;
	public ushort IdPadrao
	{
		get { return idPadrao; }
		set { idPadrao = value; }
	}

	private ushort codigo;
	public ushort Codigo
	{
		get { return codigo; }
		set { codigo = value; }
	}

	private string descricao = "";
	public string Descricao
	{
		get { return descricao; }
		set { descricao = value; }
	}

	/// <summary>
	/// Hash and equality depend only on Id. Two records with different codes or descriptions but
	/// the same Id count as equal, including in ArrayList.Remove lookups.
	/// </summary>
	public override int GetHashCode()
	{
		return this.Id.GetHashCode();
	}
	
	/// <summary>
	/// Objects of a different runtime type are never equal, even when they are subclasses carrying
	/// the same Id.
	/// </summary>
	public override bool Equals(object obj)
	{
		if (this.GetType() != obj.GetType())
			return false;

		EventoPonto eventoPonto = (EventoPonto)obj;
		return eventoPonto.Id == this.Id;
	}
	
	protected override object CloneObject()
	{
		return new EventoPonto(this);
	}

	/// <summary>
	/// Stays null until the first append, and returns to null after LimpaIdsEventosFolha. Readers
	/// must treat null as "no ids".
	/// </summary>
	private ushort[] idsEventosFolha;

	public void AdicionaIdEventoFolha(ushort Id)
	{
		this.AdicionaIdEventoFolha(new ushort[] {Id});
	}
	
	/// <summary>
	/// Appends Ids to the end of the current array without removing duplicates. For example,
	/// existing {3,5} plus {7} gives a temporary array of length 3, {3,5,7}, which then replaces
	/// the field. Ids must be non-null, because its Length is read.
	/// </summary>
	public void AdicionaIdEventoFolha(ushort[] Ids)
	{
		// First append: the incoming array is copied, so the caller's array is never stored
		// directly.
		if (this.idsEventosFolha == null)
		{
			this.idsEventosFolha = new ushort[Ids.Length];
			Ids.CopyTo(this.idsEventosFolha, 0);
			return;
		}

		ushort[] tempIds = new ushort[Ids.Length + this.idsEventosFolha.Length];
		this.idsEventosFolha.CopyTo(tempIds, 0);
		Ids.CopyTo(tempIds, idsEventosFolha.Length);
		this.idsEventosFolha = new ushort[tempIds.Length];
		tempIds.CopyTo(this.idsEventosFolha, 0);
	}
	
	/// <summary>
	/// Returns the internal array itself, or null when empty. Callers writing into it change this
	/// record.
	/// </summary>
	public ushort[] BuscaIdsEventosFolha()
	{
		return this.idsEventosFolha;
	}
	
	public void LimpaIdsEventosFolha()
	{
		this.idsEventosFolha = null;
	}

	/// <summary>
	/// Holds one table's own EventoFolha id list. Its Id is a position number that
	/// AdicionaEventoFolhaTabela assigns, and IdTabela is the key used to merge entries.
	/// </summary>
	[Serializable]
	[ClassInterface(ClassInterfaceType.AutoDual)]
	public class EventoFolhaTabela
		: WKObject
	{
		public EventoFolhaTabela()
		{
		}
		
		/// <summary>
		/// Unlike the outer copy constructor, this one gets its own array through
		/// AdicionaIdEventoFolha, so later edits to either object's array are not shared.
		/// </summary>
		public EventoFolhaTabela(EventoFolhaTabela src)
		{
			this.Id = src.Id;
			this.IdTabela = src.IdTabela;

			if (src.idsEventosFolha != null)
				this.AdicionaIdEventoFolha(src.idsEventosFolha);
		}

		private ushort id;
		public ushort Id
		{
			get { return id; }
			set { id = value; }
		}
		
		private ushort idTabela;
		public ushort IdTabela
		{
			get { return idTabela; }
			set { idTabela = value; }
		}

		/// <summary>
		/// Equality and hash use only Id, not IdTabela.
		/// </summary>
		public override int GetHashCode()
		{
			return this.Id.GetHashCode();
		}
		
		public override bool Equals(object obj)
		{
			if (this.GetType() != obj.GetType())
				return false;
		
			EventoFolhaTabela eventoPonto = (EventoFolhaTabela)obj;
			return eventoPonto.Id == this.Id;
		}
		
		protected override object CloneObject()
		{
			return new EventoFolhaTabela(this);
		}

		private ushort[] idsEventosFolha;

		public void AdicionaIdEventoFolha(ushort Id)
		{
			this.AdicionaIdEventoFolha(new ushort[] {Id});
		}
		
		/// <summary>
		/// Same append rule as the outer class: it builds a new array holding the old ids followed
		/// by Ids, keeps duplicates, and needs Ids to be non-null.
		/// </summary>
		public void AdicionaIdEventoFolha(ushort[] Ids)
		{
			if (this.idsEventosFolha == null)
			{
				this.idsEventosFolha = new ushort[Ids.Length];
				Ids.CopyTo(this.idsEventosFolha, 0);
				return;
			}

			ushort[] tempIds = new ushort[Ids.Length + this.idsEventosFolha.Length];
			this.idsEventosFolha.CopyTo(tempIds, 0);
			Ids.CopyTo(tempIds, idsEventosFolha.Length);
			this.idsEventosFolha = new ushort[tempIds.Length];
			tempIds.CopyTo(this.idsEventosFolha, 0);
		}
		
		/// <summary>
		/// Marshals the array to COM clients as a SAFEARRAY of unsigned 16-bit values.
		/// </summary>
		[return : MarshalAs(UnmanagedType.SafeArray, SafeArraySubType=VarEnum.VT_UI2)]
		public ushort[] BuscaIdsEventosFolha()
		{
			return this.idsEventosFolha;
		}
		
		public void LimpaIdsEventosFolha()
		{
			this.idsEventosFolha = null;
		}
	}

	private ushort idSituacaoAfastamento;
	public ushort IdSituacaoAfastamento
	{
		get { return idSituacaoAfastamento; }
		set { idSituacaoAfastamento = value; }
	}
	
	/// <summary>
	/// Created lazily by the add and read methods. Remove and clear do nothing while it is null.
	/// </summary>
	private ArrayList eventosFolhaTabela;

	/// <summary>
	/// Upsert keyed by IdTabela. If an entry already has that table, its id list is replaced by the
	/// incoming one and the incoming object is discarded. Otherwise the object is numbered Count+1
	/// and appended. For example, with entries for tables 4 and 9, adding table 4 replaces the
	/// first entry's ids; adding table 12 stores it with Id 3.
	/// </summary>
	public void AdicionaEventoFolhaTabela(EventoFolhaTabela eventoFolhaTabela)
	{
		if (this.eventosFolhaTabela == null)
			this.eventosFolhaTabela = new ArrayList();
		
		for (int I = 0; I < this.eventosFolhaTabela.Count; I++)
		{
			if (((EventoFolhaTabela)this.eventosFolhaTabela[I]).IdTabela == eventoFolhaTabela.IdTabela)
			{
				((EventoFolhaTabela)this.eventosFolhaTabela[I]).LimpaIdsEventosFolha();
				((EventoFolhaTabela)this.eventosFolhaTabela[I]).AdicionaIdEventoFolha(eventoFolhaTabela.BuscaIdsEventosFolha());
				return;
			}
		}
		// Overwrites any Id the caller set, so FromXml's stored "id" values are renumbered by load
		// order.
		eventoFolhaTabela.Id = (ushort)(this.eventosFolhaTabela.Count+1);
		this.eventosFolhaTabela.Add(eventoFolhaTabela);
	}

	/// <summary>
	/// ArrayList.Remove uses Equals, so this removes the first entry whose Id matches, whatever its
	/// IdTabela. Other entries keep their Ids.
	/// </summary>
	public void RemoveEventoFolhaTabela(EventoFolhaTabela eventoFolhaTabela)
	{
		if (this.eventosFolhaTabela != null)
			this.eventosFolhaTabela.Remove(eventoFolhaTabela);
	}
	
	/// <summary>
	/// Never returns null. The array is a fresh snapshot, but its elements are the stored objects
	/// themselves.
	/// </summary>
	public EventoFolhaTabela[] GetEventosFolhaTabela()
	{
		if (this.eventosFolhaTabela == null)
			this.eventosFolhaTabela = new ArrayList();
			
		return (EventoFolhaTabela[])this.eventosFolhaTabela.ToArray(typeof(EventoFolhaTabela));
	}
	
	public void RemoveTodosEventoFolhaTabela()
	{
		if (this.eventosFolhaTabela != null)
			this.eventosFolhaTabela.Clear();
	}
	
	private TipoInfluenciaBancoHoras tipoInfluenciaBancoHoras;
	public TipoInfluenciaBancoHoras TipoInfluenciaBancoHoras
	{
		get { return tipoInfluenciaBancoHoras; }
		set { tipoInfluenciaBancoHoras = value; }
	}

	private TipoEventoPonto tipo;
	public TipoEventoPonto Tipo
	{
		get { return tipo; }
		set { tipo = value; }
	}
	
	private decimal percentualACJEF;
	public decimal PercentualACJEF
	{
		get { return percentualACJEF; }
		set { percentualACJEF = value; }
	}
	
	private bool perdeDSR;
	public bool PerdeDSR
	{
		get { return perdeDSR; }
		set { perdeDSR = value; }
	}
	
	private bool geraOcorrencia;
	public bool GeraOcorrencia
	{
		get { return geraOcorrencia; }
		set { geraOcorrencia = value; }
	}	
	
	private decimal percentualNormal;
	public decimal PercentualNormal
	{
		get { return percentualNormal; }
		set { percentualNormal = value; }
	}
	
	private decimal percentualDSR;
	public decimal PercentualDSR
	{
		get { return percentualDSR; }
		set { percentualDSR = value; }
	}
	
	private decimal percentualCompensado;
	public decimal PercentualCompensado
	{
		get { return percentualCompensado; }
		set { percentualCompensado = value; }
	}
	
	private decimal percentualFeriado;
	public decimal PercentualFeriado
	{
		get { return percentualFeriado; }
		set { percentualFeriado = value; }
	}

	private decimal percentualDiaNulo;
	public decimal PercentualDiaNulo
	{
		get { return percentualDiaNulo; }
		set { percentualDiaNulo = value; }
	}
}

/// <summary>
/// Business facade. Every public method calls VerificaTemEmpresaAberta first, so calls without an
/// open company fail before reaching the data service.
/// </summary>
[ClassInterface(ClassInterfaceType.AutoDual)]
public class EventoPontoBiz
	: BaseBiz
{
	public EventoPontoBiz()
	{
	}
	
	public EventoPontoBiz(AbreEmpresaResult abreEmpresa)
		: base(abreEmpresa)
	{
	}
	
	/// <summary>
	/// One data service shared by all EventoPontoBiz instances, so its XML caches are shared too.
	/// The getter creates it once under a lock on the type, which keeps concurrent first calls from
	/// creating two instances.
	/// </summary>
	private static EventoPontoDataService dataService;
	private static EventoPontoDataService DataService
	{
		get
		{
			lock(typeof(EventoPontoBiz))
			{
				if (dataService == null)
					dataService = new EventoPontoDataService();			
			}
			return dataService;
		}
	}
	
	public EventoPonto Le(ushort id)
	{
		this.VerificaTemEmpresaAberta();
	
		try
		{
			return EventoPontoBiz.DataService.Le(this.Empresa, id);
		}
		catch (WKBizException)
		{
			// WKBizException is rethrown unchanged so that its message and stack are kept. Only
			// other exceptions get the generic wrapper below.
			throw;
		}
		catch (Exception e)
		{
			throw new WKBizException("Não foi possível ler a rubrica ponto", e);
		}
	}
	
	/// <summary>
	/// The record is passed by ref because saving may change it, for example a new record's Id set
	/// by the cache.
	/// </summary>
	public void Grava(ref EventoPonto eventoPonto)
	{
		this.VerificaTemEmpresaAberta();
	
		try
		{
			EventoPontoBiz.DataService.Grava(this.Empresa, ref eventoPonto);
		}
		catch (WKBizException)
		{
			throw;
		}
		catch (Exception e)
		{
			throw new WKBizException("Não foi possível gravar os dados da rubrica ponto", e);
		}
	}

	/// <summary>
	/// Returns only the Id range that EventoPontoDataService.Busca keeps. BuscaTodos returns every
	/// record.
	/// </summary>
	public EventoPonto[] Busca()
	{
		this.VerificaTemEmpresaAberta();
	
		try
		{
			return EventoPontoBiz.DataService.Busca(this.Empresa);
		}
		catch (WKBizException)
		{
			throw;
		}
		catch (Exception e)
		{
			throw new WKBizException("Não foi possível buscar as rubricas ponto", e);
		}
	}

	public EventoPonto[] BuscaTodos()
	{
		this.VerificaTemEmpresaAberta();
	
		try
		{
			return EventoPontoBiz.DataService.BuscaTodos(this.Empresa);
		}
		catch (WKBizException)
		{
			throw;
		}
		catch (Exception e)
		{
			throw new WKBizException("Não foi possível buscar as rubricas ponto", e);
		}
	}
	
	public EventoPonto Existe(ushort codigo)
	{
		this.VerificaTemEmpresaAberta();

		try
		{
			return EventoPontoBiz.DataService.Existe(this.Empresa, codigo);
		}
		catch (WKBizException)
		{
			throw;
		}
		catch (Exception e)
		{
			throw new WKBizException("Não foi possível verificar existência da rubrica ponto com código " + codigo, e);
		}
	}

	/// <summary>
	/// Targets the module-level file instead of the company file. See
	/// EventoPontoDataService.GravaSistema for how an existing code is handled.
	/// </summary>
	public void GravaSistema(ref EventoPonto eventoPonto)
	{
		this.VerificaTemEmpresaAberta();
	
		try
		{
			EventoPontoBiz.DataService.GravaSistema(this.Empresa, ref eventoPonto);
		}
		catch (WKBizException)
		{
			throw;
		}
		catch (Exception e)
		{
			throw new WKBizException("Não foi possível gravar os dados da rubrica ponto no arquivo de sistema", e);
		}
	}

	public void Restaura()
	{
		this.VerificaTemEmpresaAberta();
	
		try
		{
			EventoPontoBiz.DataService.Restaura(this.Empresa);
		}
		catch (WKBizException)
		{
			throw;
		}
		catch (Exception e)
		{
			throw new WKBizException("Não foi possível restaurar as rubricas ponto do sistema", e);
		}
	}
}

/// <summary>
/// Keeps separate caches for the company file and the module file. Both use the same assistant and
/// the same element names, and records are keyed by the "id" attribute.
/// </summary>
public class EventoPontoDataService
	: RadarBaseDataService
{
	private XmlObjectCacheAllControl cache;
	
	public EventoPontoDataService()
	{
		this.cache = new XmlObjectCacheAllControl(new EventoPontoCacheAssistant(), "eventosPonto", "eventoPonto", "id");
		this.cacheSistema = new XmlObjectCacheAllControl(new EventoPontoCacheAssistant(), "eventosPonto", "eventoPonto", "id");
	}

	/// <summary>
	/// Company file path: the company's Ponto data directory followed by evPonto.xml.
	/// </summary>
	private string LocalArquivo(AbreEmpresaResult empresa)
	{
		return string.Format(@"{0}evPonto.xml", RadarInstalacao.GetDiretorioDados(WK.Radar.Modulo.Ponto, empresa.Empresa));
	}
	
	/// <summary>
	/// Converts between one EventoPonto and the XML text of its element. ToXml edits the element it
	/// receives in place, so attributes this class does not know about are kept.
	/// </summary>
	private class EventoPontoCacheAssistant
		: IXmlCacheAssistant
	{
		/// <summary>
		/// Missing attributes fall back to zero, empty strings or the given defaults, so a bare
		/// element still loads as a record.
		/// </summary>
		object
			IXmlCacheAssistant.FromXml(string xml, object userData)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
				
			XmlNode node = doc.DocumentElement;
			EventoPonto eventoPonto = new EventoPonto();
			eventoPonto.Id = XmlDeserializer.GetSafeUshortAttribute(node, "id");
			eventoPonto.IdPadrao = XmlDeserializer.GetSafeUshortAttribute(node, "idPadrao");
			eventoPonto.Codigo = XmlDeserializer.GetSafeUshortAttribute(node, "codigo");
			eventoPonto.Descricao = XmlDeserializer.GetSafeAttribute(node, "descricao");

			// A non-zero single idEventoFolha attribute takes precedence, and any eventosFolha
			// child list is then ignored. Zero is treated as absent, so an element holding both
			// forms, with the attribute set to 0, loads from the child list.
			ushort idEventoFolha = XmlDeserializer.GetSafeUshortAttribute(node, "idEventoFolha");
			if (idEventoFolha != 0)
			{
				eventoPonto.AdicionaIdEventoFolha(idEventoFolha); // pra compatibilizar com versao anterior
			}
			else
			{
				XmlNode eventosFolha = node["eventosFolha"];
				if (eventosFolha != null)
				{
					foreach(XmlNode item in eventosFolha)
					{
						ushort idEvenFolha = XmlDeserializer.GetSafeUshortAttribute(item, "id");
						eventoPonto.AdicionaIdEventoFolha(idEvenFolha);
					}
				}
			}

			eventoPonto.IdSituacaoAfastamento = XmlDeserializer.GetSafeUshortAttribute(node, "idSituacaoAfastamento");
			eventoPonto.TipoInfluenciaBancoHoras = XmlDeserializer.GetSafeEnumAttribute<TipoInfluenciaBancoHoras>(node, "tipoInfluenciaBancoHoras", TipoInfluenciaBancoHoras.Nenhum);
			eventoPonto.Tipo = XmlDeserializer.GetSafeEnumAttribute<TipoEventoPonto>(node, "tipo", TipoEventoPonto.Nenhum);
			eventoPonto.PercentualACJEF = XmlDeserializer.GetSafeDecimalAttribute(node, "percentACJEF", 0M);
			// Conversao.ParaBool parses the text, and "false" is the default when the attribute is
			// absent.
			eventoPonto.PerdeDSR = Conversao.ParaBool(XmlDeserializer.GetSafeAttribute(node, "perdeDSR", "false"));
			eventoPonto.GeraOcorrencia = Conversao.ParaBool(XmlDeserializer.GetSafeAttribute(node, "geraOcorrencia", "false"));
			eventoPonto.PercentualNormal = XmlDeserializer.GetSafeDecimalAttribute(node, "percentualNormal", 0M);
			eventoPonto.PercentualDSR = XmlDeserializer.GetSafeDecimalAttribute(node, "percentualDSR", 0M);
 			eventoPonto.PercentualCompensado = XmlDeserializer.GetSafeDecimalAttribute(node, "percentualCompensado", 0M);
 			eventoPonto.PercentualFeriado = XmlDeserializer.GetSafeDecimalAttribute(node, "percentualFeriado", 0M);
			eventoPonto.PercentualDiaNulo = XmlDeserializer.GetSafeDecimalAttribute(node, "percentualDiaNulo", 0M);
			
			// Each entry goes through AdicionaEventoFolhaTabela, so the stored "id" read here is
			// replaced by the load position. An entry repeating an earlier IdTabela replaces that
			// entry's id list. For example, entries with ids 5 and 8 load as 1 and 2.
			XmlNode eventosFolhaTabela = node["eventosFolhaTabela"];
			if (eventosFolhaTabela != null)
			{
				foreach(XmlNode itemTab in eventosFolhaTabela)
				{		
					EventoPonto.EventoFolhaTabela eventoFolhaTabela = new EventoPonto.EventoFolhaTabela();
					eventoFolhaTabela.Id = XmlDeserializer.GetSafeUshortAttribute(itemTab, "id");
					eventoFolhaTabela.IdTabela = XmlDeserializer.GetSafeUshortAttribute(itemTab, "idTabela");

					ushort idEventosFolha = XmlDeserializer.GetSafeUshortAttribute(itemTab, "idEventoFolha");
					if (idEventosFolha != 0)
					{
						eventoFolhaTabela.AdicionaIdEventoFolha(idEventosFolha); // pra compatibilizar com versao anterior
					}
					else
					{
						XmlNode eventosFolha = itemTab["eventosFolha"];
						if (eventosFolha != null)
						{
							foreach(XmlNode item in eventosFolha)
							{
								ushort idEventofolha = XmlDeserializer.GetSafeUshortAttribute(item, "id");
								eventoFolhaTabela.AdicionaIdEventoFolha(idEventofolha);
							}
						}
					}

					eventoPonto.AdicionaEventoFolhaTabela(eventoFolhaTabela);
				}
			}
					
			return eventoPonto;
		}
			
		/// <summary>
		/// Zero or default values remove their attribute rather than writing 0, and FromXml reads
		/// an absent attribute back as the same default.
		/// </summary>
		string
			IXmlCacheAssistant.ToXml(string xml, object objectData, object userData)
		{
			XmlDocument doc = new XmlDocument();
			doc.LoadXml(xml);
				
			EventoPonto eventoPonto = (EventoPonto)objectData;
			XmlNode node = doc.DocumentElement;
				
			XmlSerializer.UpdateAttribute(node, "id", eventoPonto.Id.ToString());
			
			if(eventoPonto.IdPadrao != 0)
			    XmlSerializer.UpdateAttribute(node, "idPadrao", eventoPonto.IdPadrao.ToString());
			else
			    XmlSerializer.RemoveAttribute(node, "idPadrao");
			    
			XmlSerializer.UpdateAttribute(node, "codigo", eventoPonto.Codigo.ToString());
			XmlSerializer.UpdateAttribute(node, "descricao", eventoPonto.Descricao);
			
			if (eventoPonto.IdSituacaoAfastamento != 0)			    
			    XmlSerializer.UpdateAttribute(node, "idSituacaoAfastamento", eventoPonto.IdSituacaoAfastamento.ToString());
			else
			    XmlSerializer.RemoveAttribute(node, "idSituacaoAfastamento");
			    			
			// Enums are stored by name, and Nenhum is stored as no attribute, which matches
			// FromXml's default.
			if(eventoPonto.TipoInfluenciaBancoHoras == TipoInfluenciaBancoHoras.Nenhum) 
				XmlSerializer.RemoveAttribute(node, "tipoInfluenciaBancoHoras");
 			else
				XmlSerializer.UpdateAttribute(node, "tipoInfluenciaBancoHoras", eventoPonto.TipoInfluenciaBancoHoras.ToString());
			
			if(eventoPonto.Tipo == TipoEventoPonto.Nenhum) 
				XmlSerializer.RemoveAttribute(node, "tipo");
 			else
				XmlSerializer.UpdateAttribute(node, "tipo", eventoPonto.Tipo);
			
			if (eventoPonto.PercentualACJEF != 0)
 			{
				XmlSerializer.UpdateAttribute(node, "percentACJEF", eventoPonto.PercentualACJEF);
			}
			else
			{
				XmlSerializer.RemoveAttribute(node, "percentACJEF");
			}
			
			// Booleans are always written, as Boolean.ToString text, which ParaBool reads back on
			// load.
			XmlSerializer.UpdateAttribute(node, "perdeDSR", eventoPonto.PerdeDSR.ToString());
			XmlSerializer.UpdateAttribute(node, "geraOcorrencia", eventoPonto.GeraOcorrencia.ToString());

			if (eventoPonto.PercentualNormal != 0)
				XmlSerializer.UpdateAttribute(node, "percentualNormal", eventoPonto.PercentualNormal.ToString());
			else
				XmlSerializer.RemoveAttribute(node, "percentualNormal");
				
			if (eventoPonto.PercentualDSR != 0)
				XmlSerializer.UpdateAttribute(node, "percentualDSR", eventoPonto.PercentualDSR.ToString());
			else
				XmlSerializer.RemoveAttribute(node, "percentualDSR");

 			if (eventoPonto.PercentualCompensado != 0)
  				XmlSerializer.UpdateAttribute(node, "percentualCompensado", eventoPonto.PercentualCompensado.ToString());
 			else
 				XmlSerializer.RemoveAttribute(node, "percentualCompensado");
  				
 			if (eventoPonto.PercentualFeriado != 0)
 			{
 				XmlSerializer.UpdateAttribute(node, "percentualFeriado", eventoPonto.PercentualFeriado);
 			}
 			else
 			{
 				XmlSerializer.RemoveAttribute(node, "percentualFeriado");
 			}

			if(eventoPonto.PercentualDiaNulo != 0)
				XmlSerializer.UpdateAttribute(node, "percentualDiaNulo", eventoPonto.PercentualDiaNulo.ToString());
 			else
 				XmlSerializer.RemoveAttribute(node, "percentualDiaNulo");

			// The single-id attribute must go once the child list is written, because FromXml
			// prefers a non-zero idEventoFolha and would otherwise ignore the list.
			if(XmlDeserializer.GetSafeUshortAttribute(node, "idEventoFolha") != 0)
				XmlSerializer.RemoveAttribute(node, "idEventoFolha");
				
			// Null removes the element. A non-null but empty array leaves an empty eventosFolha
			// element, which loads as no ids.
			ushort[] idsEventoFolha = eventoPonto.BuscaIdsEventosFolha();
			if (idsEventoFolha != null)
			{
				XmlNode eventosFolha = XmlSerializer.UpdateChildElement(node, "eventosFolha");
				// Cleared before being rebuilt, so ids removed from the record do not linger in
				// the XML.
				eventosFolha.RemoveAll();
				foreach (ushort idEventofolha in idsEventoFolha)
				{
					XmlSerializer.UpdateAttribute(XmlSerializer.CreateChildElement(eventosFolha, "eventoFolha"), "id", idEventofolha.ToString());
				}
			}			
			else
			{
				XmlSerializer.RemoveElement(node, "eventosFolha");
			}
			
			// Rewrites the whole table list on each save. The written ids come from the current
			// numbering in GetEventosFolhaTabela.
			EventoPonto.EventoFolhaTabela[] eventosTab = eventoPonto.GetEventosFolhaTabela();
			if(eventosTab.Length == 0)
			{
 				XmlSerializer.RemoveElement(node, "eventosFolhaTabela");
			}
			else
			{
				XmlNode eventosFolhaTabela = XmlSerializer.UpdateChildElement(node, "eventosFolhaTabela");
				eventosFolhaTabela.RemoveAll();
				foreach(EventoPonto.EventoFolhaTabela eventoTab in eventosTab)
				{
					XmlNode eventoFolhaTabela = XmlSerializer.CreateChildElement(eventosFolhaTabela, "eventoFolhaTabela");
					XmlSerializer.UpdateAttribute(eventoFolhaTabela, "id", eventoTab.Id);
					XmlSerializer.UpdateAttribute(eventoFolhaTabela, "idTabela", eventoTab.IdTabela);

					// Every table entry gets an eventosFolha element, even an empty one, so no
					// legacy idEventoFolha attribute is written at this level.
					XmlNode eventosFolha = XmlSerializer.UpdateChildElement(eventoFolhaTabela, "eventosFolha");
					eventosFolha.RemoveAll();
					ushort[] idsEventoFol = eventoTab.BuscaIdsEventosFolha();
					if (idsEventoFol != null)
					{
						foreach (ushort idEventofolha in idsEventoFol)
						{
							XmlSerializer.UpdateAttribute(XmlSerializer.CreateChildElement(eventosFolha, "eventoFolha"), "id", idEventofolha.ToString());
						}
					}
				}
			}
			
			return doc.OuterXml;
		}
			
		/// <summary>
		/// An id of zero marks a record that has not been saved yet.
		/// </summary>
		bool
			IXmlCacheAssistant.EhInclusao(object id, object userData)
		{
			return ((ushort)id == 0);
		}
			
		/// <summary>
		/// Writes the given id into the record, which the cache passes as userData.
		/// </summary>
		void
			IXmlCacheAssistant.SetId(long newId, ref object userData)
		{
			((EventoPonto)userData).Id = (ushort)newId;
		}
	}
			
	/// <summary>
	/// Merges module records into the company file. A company record whose IdPadrao equals a module
	/// record's Id is overwritten with that module record's data but keeps its own Id. A module
	/// record with no such company record is saved as a new record (Id 0). Company records matching
	/// no module record are left alone. For example, module Id 12 and company Id 40 with IdPadrao
	/// 12 save as Id 40 carrying module 12's fields.
	/// </summary>
	public void Restaura(AbreEmpresaResult empresa)
	{
		EventoPonto[] sisEventoPonto = this.BuscaSistema(empresa);
		// BuscaTodos, not Busca, so company records in every Id range can be matched.
		EventoPonto[] eventoPonto = this.BuscaTodos(empresa);
		foreach (EventoPonto eventoPontoSis in sisEventoPonto)
		{
			bool gravou = false;		
			foreach (EventoPonto eventoPontoEmp in eventoPonto)
			{
				if (eventoPontoEmp.IdPadrao == eventoPontoSis.Id)
				{
					EventoPonto evPontoPadrao = new EventoPonto(eventoPontoSis);
					evPontoPadrao.Id = eventoPontoEmp.Id;
					evPontoPadrao.IdPadrao = eventoPontoSis.Id;
					// The copy is saved rather than the module object, so the module cache's
					// object keeps its own Id.
					this.cache[LocalArquivo(empresa)].Save(evPontoPadrao.Id, evPontoPadrao);
					gravou = true;
					break;
				}
			}
			
			if (!gravou)
			{
				EventoPonto evPontoPadrao = new EventoPonto(eventoPontoSis);
				evPontoPadrao.Id = 0;
				evPontoPadrao.IdPadrao = eventoPontoSis.Id;
				this.cache[LocalArquivo(empresa)].Save(evPontoPadrao.Id, evPontoPadrao);
			}
		}
	}
	
	/// <summary>
	/// Cache for the module-level evPonto.xml, shared by every company.
	/// </summary>
	private XmlObjectCacheAllControl cacheSistema;
	
	private string LocalArquivoSistema(AbreEmpresaResult empresa)
	{	
		return string.Format(@"{0}evPonto.xml", RadarInstalacao.GetDiretorioModulo(WK.Radar.Modulo.Ponto));
	}

	/// <summary>
	/// Looks for a module record with the same Codigo. When the lookup returns a different object,
	/// the incoming record only receives the existing Id and is not saved. Otherwise the record is
	/// saved under its own Id, with Id 0 treated as new.
	/// </summary>
	public void GravaSistema(AbreEmpresaResult empresa, ref EventoPonto eventoPonto)
	{
		EventoPonto p = this.ExisteSistema(empresa, eventoPonto.Codigo);
		// != compares references here, since EventoPonto declares no operator overload; it is not
		// the Id-based Equals.
		if (p != null && p != eventoPonto)
		{
			eventoPonto.Id = p.Id;
			return;
		}
		this.cacheSistema[LocalArquivoSistema(empresa)].Save(eventoPonto.Id, eventoPonto);
	}

	private EventoPonto LeSistema(AbreEmpresaResult empresa, ushort id)
	{
		return this.cacheSistema[LocalArquivoSistema(empresa)].Read(id) as EventoPonto;
	}

	/// <summary>
	/// Linear scan returning the first module record with the given Codigo, or null.
	/// </summary>
	private EventoPonto ExisteSistema(AbreEmpresaResult empresa, ushort codigo)
	{
		EventoPonto[] TodosEventoPonto = this.BuscaSistema(empresa);
		
		foreach(EventoPonto eventos in TodosEventoPonto)
		{
			if(eventos.Codigo == codigo)
				return eventos;
		}
		return null;
	}
	
	/// <summary>
	/// The cache result is cast with "as", and null becomes an empty array so callers can always
	/// loop over it.
	/// </summary>
	private EventoPonto[] BuscaSistema(AbreEmpresaResult empresa)
	{
		EventoPonto[] eventoPonto = this.cacheSistema[LocalArquivoSistema(empresa)].GetAll(typeof(EventoPonto)) as EventoPonto[];
		if (eventoPonto == null)
			return new EventoPonto[0];

		return eventoPonto;
	}
	
	/// <summary>
	/// Rejects a save when another record already has the same Codigo. A new record with Id 0 is
	/// rejected whenever its code is taken, while an existing record may keep its own code.
	/// </summary>
	public void Grava(AbreEmpresaResult empresa, ref EventoPonto eventoPonto)
	{
		// Existe searches only the records Busca returns, so a code held by a record outside
		// Busca's Id ranges is not seen here.
		EventoPonto existe = this.Existe(empresa, eventoPonto.Codigo);
		if (existe != null && existe.Id != eventoPonto.Id)
			throw new WKConsistenciaException("Já existe uma rubrica ponto cadastrada com este código");
	
		this.cache[LocalArquivo(empresa)].Save(eventoPonto.Id, eventoPonto);
	}
	
	public EventoPonto Le(AbreEmpresaResult empresa, ushort id)
	{
		return this.cache[LocalArquivo(empresa)].Read(id) as EventoPonto;
	}
	
	/// <summary>
	/// Returns the company records filtered by Id, in cache order.
	/// </summary>
	public EventoPonto[] Busca(AbreEmpresaResult empresa)
	{
		EventoPonto[] eventoPonto = this.cache[LocalArquivo(empresa)].GetAll(typeof(EventoPonto)) as EventoPonto[];
		if (eventoPonto == null)
			return new EventoPonto[0];
		
		ArrayList list = new ArrayList();
		foreach (EventoPonto item in eventoPonto)
		{
			// Keeps Ids up to 27, Ids 52 and above, and exactly 39 and 40. For example, 27, 39 and
			// 52 are kept; 28, 41 and 51 are dropped.
			if ((item.Id <= 27) ||
				(item.Id >= 52) ||
				(item.Id == 39) ||
				(item.Id == 40))
			{
				list.Add(item);	
			}
		}	

		return (EventoPonto[])list.ToArray(typeof(EventoPonto));
	}
	
	public EventoPonto[] BuscaTodos(AbreEmpresaResult empresa)
	{
		EventoPonto[] eventoPonto = this.cache[LocalArquivo(empresa)].GetAll(typeof(EventoPonto)) as EventoPonto[];
		if (eventoPonto == null)
			return new EventoPonto[0];

		return eventoPonto;
	}
	
	/// <summary>
	/// Returns the first filtered company record with the given Codigo, or null when none matches.
	/// </summary>
	public EventoPonto Existe(AbreEmpresaResult empresa, ushort codigo)
	{
		EventoPonto[] TodosEventoPonto = this.Busca(empresa);
		
		foreach(EventoPonto eventos in TodosEventoPonto)
		{
			if(eventos.Codigo == codigo)
				return eventos;
		}
		return null;
	}
}
}
