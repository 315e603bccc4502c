-- The program's SQLite database (Settings.DataBaseName, ChimPackPro.db): the schema of every table the code
-- names and the reference rows that no code of the program writes. The start builds the database file from
-- this text when it does not exist, then the code's own seeders fill the libraries (ChimPackDB.prepareDB).
-- One section per part of the program.

-- 002_TelbeTra: molecules (TableMol with their geometries, atoms, bonds and dummy points), catalytic cycles
-- (TableCycle, TableStepCycle), crystal structures (TableCristal) and potential-energy profiles (TableEpotCR),
-- with the columns ChimPackDB reads and writes (rotation barriers, vibrations and frontier-orbital exercises:
-- data/007_ChimPackPro.sql).
-- Units: Masse g/mol; TFusion, TEbullition K; DeltaHFusion, DeltaHEbullition kJ/mol; coordinates in Å;
-- crystal cell edges and radii in pm, angles in degrees, TFusion in °C, Densite g/cm3.
-- Geometries: Open Babel 3.1.1 (gen3d) optimised with MMFF94 (OrigineGeometrie 2 = OPTIMISATION.BABEL).
-- Properties: CRC Handbook of Chemistry and Physics (melting and boiling points, enthalpies of fusion and of
-- vaporisation at the boiling point); identifiers (CAS, InChI) and masses as Open Babel reports them.
CREATE TABLE IF NOT EXISTS TableMol (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER, IUPAC TEXT, Synonyme TEXT,
  CAS TEXT, Smiles TEXT, Inchy TEXT, Formule TEXT, Info TEXT, Masse REAL, TFusion REAL, TEbullition REAL,
  DeltaHFusion REAL, DeltaHEbullition REAL);
CREATE TABLE IF NOT EXISTS TableGeometry (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, MolIdx INTEGER, Charge INTEGER, Smile TEXT, Name TEXT, PointGroup TEXT,
  DeltaFH0 REAL, LogP REAL, P REAL, OrigineGeometrie INTEGER, Spin INTEGER, OMImpose TEXT);
CREATE TABLE IF NOT EXISTS TableAtoms (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, GeometryIdx INTEGER, X REAL, Y REAL, Z REAL, NumeroAtomique INTEGER, Charge INTEGER);
CREATE TABLE IF NOT EXISTS TableBonds (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, GeometryIdx INTEGER, Idx1 INTEGER, Idx2 INTEGER, BondOrder INTEGER);
CREATE TABLE IF NOT EXISTS TableDummys (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, GeometryIdx INTEGER, X REAL, Y REAL, Z REAL);
CREATE TABLE IF NOT EXISTS TableCycle (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER, Info TEXT,
  FlagExercice BOOLEAN, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT);
CREATE TABLE IF NOT EXISTS TableStepCycle (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, CycleIdx INTEGER, Entre TEXT, Sort TEXT, ModifGeometrie INTEGER,
  Modif1 TEXT, Modif2 TEXT, Modif3 TEXT, Modif4 TEXT, Modif5 TEXT, Modif6 TEXT, ModifChaine TEXT, ModifCharge INTEGER,
  NewMolEntry TEXT, Cache TEXT, Info TEXT, Optimise BOOLEAN);
CREATE TABLE IF NOT EXISTS TableCristal (
  IDx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Bac TEXT, Formule TEXT, Masse REAL, TFusion REAL, Densite REAL,
  Dossier TEXT, TypeStructure INTEGER, A REAL, B REAL, C REAL, Alpha REAL, Beta REAL, Gamma REAL, NbMotif INTEGER,
  NbAjout INTEGER, Motif TEXT, Ajout TEXT, FlagExercice BOOLEAN, Info TEXT, EnonceExercice TEXT, ReponseExercice TEXT, CIF TEXT);
CREATE TABLE IF NOT EXISTS TableEpotCR (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Format TEXT, DataDef TEXT);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (1,'Ethanol','Alcools','AD',1,'éthanol','alcool éthylique','64-17-5','CCO','InChI=1S/C2H6O/c1-2-3/h3H,2H2,1H3','C2H6O','',46.068,159.0,351.4,4.93,38.56);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (1,1,0,'CCO','Ethanol','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(1,1.0408,0.0568,-0.0780,6,0),
(1,2.5553,0.0541,-0.0714,6,0),
(1,3.0357,-1.0580,0.6699,8,0),
(1,0.6550,0.9017,-0.6550,1,0),
(1,0.6493,0.1189,0.9427,1,0),
(1,0.6557,-0.8724,-0.5107,1,0),
(1,2.9475,0.9715,0.3778,1,0),
(1,2.9424,-0.0232,-1.0916,1,0),
(1,2.6967,-0.9736,1.5775,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(1,0,1,1),
(1,0,3,1),
(1,0,4,1),
(1,0,5,1),
(1,1,2,1),
(1,1,6,1),
(1,1,7,1),
(1,2,8,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (2,'Buta-1,3-diène','Alcenes','AD',1,'buta-1,3-diène','butadiène','106-99-0','C=CC=C','InChI=1S/C4H6/c1-3-4-2/h3-4H,1-2H2','C4H6','',54.09,164.3,268.7,7.98,22.47);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (2,2,0,'C=CC=C','Buta-1,3-diène','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(2,1.0883,0.0856,0.0020,6,0),
(2,2.4259,0.0980,-0.0161,6,0),
(2,3.1882,0.7985,-1.0193,6,0),
(2,4.5259,0.8103,-1.0388,6,0),
(2,0.5531,-0.4551,0.7763,1,0),
(2,0.4953,0.6058,-0.7432,1,0),
(2,2.9710,-0.4411,0.7559,1,0),
(2,2.6424,1.3385,-1.7904,1,0),
(2,5.1189,0.2887,-0.2943,1,0),
(2,5.0609,1.3510,-1.8132,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(2,0,1,2),
(2,0,4,1),
(2,0,5,1),
(2,1,2,1),
(2,1,6,1),
(2,2,3,2),
(2,2,7,1),
(2,3,8,1),
(2,3,9,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (3,'Benzène','Aromatiques','AD',1,'benzène','','71-43-2','c1ccccc1','InChI=1S/C6H6/c1-2-4-6-5-3-1/h1-6H','C6H6','',78.112,278.7,353.2,9.87,30.72);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (3,3,0,'c1ccccc1','Benzène','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(3,1.3829,-0.2215,0.0054,6,0),
(3,0.5066,-1.3067,-0.0085,6,0),
(3,-0.8714,-1.0904,-0.0140,6,0),
(3,-1.3730,0.2110,-0.0045,6,0),
(3,-0.4968,1.2962,0.0099,6,0),
(3,0.8812,1.0799,0.0143,6,0),
(3,2.4565,-0.3901,0.0092,1,0),
(3,0.8975,-2.3206,-0.0153,1,0),
(3,-1.5540,-1.9359,-0.0255,1,0),
(3,-2.4466,0.3796,-0.0083,1,0),
(3,-0.8876,2.3102,0.0176,1,0),
(3,1.5639,1.9254,0.0249,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(3,0,1,1),
(3,0,5,2),
(3,0,6,1),
(3,1,2,2),
(3,1,7,1),
(3,2,3,1),
(3,2,8,1),
(3,3,4,2),
(3,3,9,1),
(3,4,5,1),
(3,4,10,1),
(3,5,11,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (4,'Bromochlorofluorométhane','Halogenoalcanes','AD',1,'(S)-bromo(chloro)fluorométhane','','593-98-6','F[C@@H](Cl)Br','InChI=1S/CHBrClF/c2-1(3)4/h1H/t1-/m1/s1','CHBrClF','',147.374,158.2,309.2,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (4,4,0,'F[C@@H](Cl)Br','Bromochlorofluorométhane','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(4,1.0294,0.0661,0.0594,9,0),
(4,2.3862,0.0544,0.0659,6,0),
(4,2.9749,-0.0681,1.7231,17,0),
(4,3.0358,-1.4354,-0.9877,35,0),
(4,2.7531,0.9768,-0.3911,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(4,0,1,1),
(4,1,2,1),
(4,1,3,1),
(4,1,4,1);
-- Wilkinson's catalyst, RhCl(PPh3)3 (PH3 for the phosphines), hydrogenating ethene: the steps of CycleCatalytique.Wilkinson.
INSERT INTO TableCycle (Idx,Titre,Dossier,Auteur,Version,Info,FlagExercice,EnonceExercice,ReponseExercice,Cache) VALUES (1,'Wilkinson : hydrogénation des alcènes','Cycles','AD',1,'',0,'','','');
INSERT INTO TableStepCycle (CycleIdx,Entre,Sort,ModifGeometrie,Modif1,Modif2,Modif3,Modif4,Modif5,Modif6,ModifChaine,ModifCharge,NewMolEntry,Cache,Info,Optimise) VALUES
(1,'Rh','',8,'Cl','PH3','PH3','PH3','','','',0,'','','',0),
(1,'H2','',0,'','','H','','H','PH3','',0,'','','Addition oxydante',0),
(1,'C=C','PH3',0,'','','','','','C=C','',0,'','','',0),
(1,'PH3','',0,'','','CC','','','PH3','',0,'','','Insertion',0),
(1,'','CC',0,'','','PH3','','0','0','',0,'','','Elimination réductrice',0);
-- Crystals: cell edges (pm) and Pauling ionic or metallic radii (pm) as ChimPackDB seeds them; Masse, TFusion (°C), Densite (g/cm3): CRC Handbook.
INSERT INTO TableCristal (IDx,Titre,Bac,Formule,Masse,TFusion,Densite,Dossier,TypeStructure,A,B,C,Alpha,Beta,Gamma,NbMotif,NbAjout,Motif,Ajout,FlagExercice,Info,EnonceExercice,ReponseExercice,CIF) VALUES (41,'Chlorure de sodium','[05] Grandeur NaCl et dérivés','NaCl',58.44,801,2.165,'Ionique',101,564,564,564,90,90,90,2,0,'0,0,0,1#Cl-,a,181,0,0,0$0.5,0,0,1#Na+,c,95,0,0,0','',0,'','','','');
INSERT INTO TableCristal (IDx,Titre,Bac,Formule,Masse,TFusion,Densite,Dossier,TypeStructure,A,B,C,Alpha,Beta,Gamma,NbMotif,NbAjout,Motif,Ajout,FlagExercice,Info,EnonceExercice,ReponseExercice,CIF) VALUES (2,'Fer (alpha)','[01] Cubique Centré','Fe',55.845,1538,7.874,'Métallique',11,286,286,286,90,90,90,1,0,'0,0,0,1#Fe,m,124,0,0,0','',0,'','','','');
INSERT INTO TableCristal (IDx,Titre,Bac,Formule,Masse,TFusion,Densite,Dossier,TypeStructure,A,B,C,Alpha,Beta,Gamma,NbMotif,NbAjout,Motif,Ajout,FlagExercice,Info,EnonceExercice,ReponseExercice,CIF) VALUES (18,'Magnésium','[03] Hexagonal Compact','Mg',24.305,650,1.738,'Métallique',25,321,321,521,90,90,60,1,0,'0,0,0,1#Mg,m,160,0,0,0','',0,'','','','');
-- Energy profiles: the data of TelbeTra.EPotCRData (Open Babel geometries, PM7 energies in kJ/mol).
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Substitution nucléophile SN2','Mécanisme','AD','EPOTCR','0.0;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0275#0.0000#-0.3638#H#-0.5137#0.8898#-0.3638#H#-0.5137#-0.8898#-0.3638#Cl#0.0000#0.0000#1.7900#I#0.0000#0.0000#-3.6000#0#1#1#0#2#1#0#3#1#0#4#1|10.0;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0498#0.0000#-0.2931#H#-0.5249#0.9092#-0.2931#H#-0.5249#-0.9092#-0.2931#Cl#0.0000#0.0000#1.9120#I#0.0000#0.0000#-3.4200#0#1#1#0#2#1#0#3#1#0#4#1|35.4;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0674#0.0000#-0.2210#H#-0.5337#0.9244#-0.2210#H#-0.5337#-0.9244#-0.2210#Cl#0.0000#0.0000#2.0340#I#0.0000#0.0000#-3.2400#0#1#1#0#2#1#0#3#1#0#4#1|67.3;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0799#0.0000#-0.1479#H#-0.5400#0.9352#-0.1479#H#-0.5400#-0.9352#-0.1479#Cl#0.0000#0.0000#2.1560#I#0.0000#0.0000#-3.0600#0#1#1#0#2#1#0#3#1#0#4#1|95.7;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0875#0.0000#-0.0741#H#-0.5437#0.9418#-0.0741#H#-0.5437#-0.9418#-0.0741#Cl#0.0000#0.0000#2.2780#I#0.0000#0.0000#-2.8800#0#1#1#0#2#1#0#3#1#0#4#1|111.2;6#5#-1#1#C#0.0000#0.0000#0.0000#H#1.0900#0.0000#0.0000#H#-0.5450#0.9440#0.0000#H#-0.5450#-0.9440#0.0000#Cl#0.0000#0.0000#2.4000#I#0.0000#0.0000#-2.7000#0#1#1#0#2#1#0#3#1#0#4#1#0#5#1|119.7;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0875#0.0000#0.0741#H#-0.5437#0.9418#0.0741#H#-0.5437#-0.9418#0.0741#Cl#0.0000#0.0000#2.5800#I#0.0000#0.0000#-2.5900#0#1#1#0#2#1#0#3#1#0#5#1|111.8;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0799#0.0000#0.1479#H#-0.5400#0.9352#0.1479#H#-0.5400#-0.9352#0.1479#Cl#0.0000#0.0000#2.7600#I#0.0000#0.0000#-2.4800#0#1#1#0#2#1#0#3#1#0#5#1|95.0;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0674#0.0000#0.2210#H#-0.5337#0.9244#0.2210#H#-0.5337#-0.9244#0.2210#Cl#0.0000#0.0000#2.9400#I#0.0000#0.0000#-2.3700#0#1#1#0#2#1#0#3#1#0#5#1|78.8;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0498#0.0000#0.2931#H#-0.5249#0.9092#0.2931#H#-0.5249#-0.9092#0.2931#Cl#0.0000#0.0000#3.1200#I#0.0000#0.0000#-2.2600#0#1#1#0#2#1#0#3#1#0#5#1|72.8;6#4#-1#1#C#0.0000#0.0000#0.0000#H#1.0275#0.0000#0.3638#H#-0.5137#0.8898#0.3638#H#-0.5137#-0.8898#0.3638#Cl#0.0000#0.0000#3.3000#I#0.0000#0.0000#-2.1500#0#1#1#0#2#1#0#3#1#0#5#1');
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Substitution nucléophile SN1','Mécanisme','AD','CR','0.0;17#15#0#1#C#-2.3378#-0.2472#0.2682#C#-0.8201#-0.2006#0.2193#C#-0.2827#-0.6840#-1.1163#C#-0.2829#1.1713#0.5883#Br#-0.1498#-1.4876#1.6157#H#-2.7707#0.4346#-0.4763#H#-2.7354#0.0525#1.2470#H#-2.7355#-1.2482#0.0530#H#-0.6156#-0.0269#-1.9311#H#-0.6275#-1.6978#-1.3641#H#0.8153#-0.7017#-1.1460#H#-0.6144#1.9271#-0.1367#H#0.8151#1.2044#0.6027#H#-0.6281#1.5041#1.5763#O#4.1000#-0.2405#0.2049#H#5.0548#-0.2132#0.1817#H#3.8153#0.4538#-0.3866#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#3#1#1#4#1#2#8#1#2#9#1#2#10#1#3#11#1#3#12#1#3#13#1#14#15#1#14#16#1|0.0;17#14#0#1#C#-3.1096#-0.4108#-0.2825#C#-1.7334#-0.0295#-0.0198#C#-1.0557#0.8921#-0.9132#C#-1.0541#-0.5398#1.1567#H#-3.4059#-0.3995#-1.3546#H#-3.8375#0.2961#0.1978#H#-3.4087#-1.4051#0.1151#H#-1.3907#0.8495#-1.9737#H#0.0531#0.8097#-0.9294#H#-1.2341#1.9629#-0.6295#H#-1.3917#-1.5446#1.4962#H#-1.2274#0.1074#2.0569#H#0.0543#-0.5882#1.0800#Br#3.0543#0.0000#0.0000#O#6.3391#-0.2405#0.2049#H#7.2938#-0.2132#0.1817#H#6.0543#0.4538#-0.3866#0#1#1#0#4#1#0#5#1#0#6#1#1#2#1#1#3#1#2#7#1#2#8#1#2#9#1#3#10#1#3#11#1#3#12#1#14#15#1#14#16#1|0.0;17#15#0#1#C#-1.8200#-0.0090#0.0345#C#-0.4091#-0.1094#0.3906#C#0.2761#1.0332#0.9862#C#0.2719#-1.3974#0.3046#O#0.3100#0.4650#-1.6463#H#-2.4826#-0.2699#0.8950#H#-2.1369#-0.6946#-0.7789#H#-2.1446#1.0054#-0.2763#H#0.2170#1.0245#2.1013#H#-0.1337#2.0200#0.6927#H#1.3657#1.0650#0.7669#H#0.2040#-1.9709#1.2604#H#1.3626#-1.3162#0.1059#H#-0.1356#-2.0833#-0.4643#H#0.4323#1.3599#-1.9780#H#0.4572#-0.1222#-2.3942#Br#4.3657#0.0000#0.0000#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#3#1#1#4#1#2#8#1#2#9#1#2#10#1#3#11#1#3#12#1#3#13#1#4#14#1#4#15#1|0.0;17#15#0#1#C#-2.0828#0.2129#0.1209#C#-0.5502#0.1759#0.0864#C#-0.0179#-1.1439#0.6575#C#0.0009#0.4559#-1.3132#O#-0.0460#1.2520#0.8646#H#-2.5145#-0.5478#-0.5365#H#-2.4562#1.1900#-0.2095#H#-2.4685#0.0415#1.1302#H#-0.3244#-1.9959#0.0445#H#-0.3772#-1.3183#1.6758#H#1.0782#-1.1339#0.6953#H#-0.3161#-0.3040#-2.0307#H#1.0980#0.4869#-1.2997#H#-0.3348#1.4366#-1.6738#H#-0.3432#1.1921#1.7882#Br#4.0980#0.0000#0.0000#H#5.5569#0.0000#0.0000#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#3#1#1#4#1#2#8#1#2#9#1#2#10#1#3#11#1#3#12#1#3#13#1#4#14#1#15#16#1');
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Elimination','Mécanisme','AD','CR','0.0;10#8#-1#1#C#-1.7615#0.0974#0.0459#C#-0.2509#0.0963#0.0456#Br#0.4337#-1.5730#-0.7378#H#-2.1558#1.0269#0.4828#H#-2.1796#-0.7334#0.6323#H#-2.1801#0.0208#-0.9677#H#0.1721#0.1533#1.0606#H#0.1717#0.9117#-0.5617#O#3.4337#0.0000#0.0000#H#4.3167#0.0000#0.0000#0#1#1#0#3#1#0#4#1#0#5#1#1#2#1#1#6#1#1#7#1#8#9#1|0.0;10#7#-1#1#C#-2.9465#0.0000#0.0000#C#-1.6168#0.0000#0.0000#H#-3.5449#-0.8989#0.0137#H#-3.5451#0.8989#-0.0137#H#-1.0185#-0.8990#0.0137#H#-1.0184#0.8989#-0.0137#O#2.2664#-0.2405#0.2049#H#3.2211#-0.2132#0.1817#H#1.9816#0.4538#-0.3866#Br#6.2211#0.0000#0.0000#0#1#2#0#2#1#0#3#1#1#4#1#1#5#1#6#7#1#6#8#1');
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Addition HBr','Mécanisme','AD','CR','0.0;11#9#0#1#C#-2.1981#0.4968#0.3354#C#-0.8658#0.4610#0.3127#C#-0.0829#-0.5893#-0.3969#H#-2.7619#1.2603#0.8461#H#-2.8306#-0.2283#-0.1506#H#-0.2634#1.2152#0.8203#H#-0.7212#-1.3293#-0.8984#H#0.5666#-1.1400#0.2989#H#0.5651#-0.1465#-1.1674#Br#3.5666#0.0000#0.0000#H#5.0255#0.0000#0.0000#0#1#2#0#3#1#0#4#1#1#2#1#1#5#1#2#6#1#2#7#1#2#8#1#9#10#1|0.0;11#9#0#1#C#-1.5509#0.5846#-0.2608#C#-0.2162#0.4253#0.2367#C#0.5177#-0.8006#0.1263#H#-1.6415#1.4077#-1.0255#H#-2.2792#0.9576#0.5120#H#-2.0190#-0.3114#-0.7228#H#0.2719#1.2919#0.7365#H#0.0603#-1.6012#-0.4947#H#0.7119#-1.2788#1.1306#H#1.5725#-0.6752#-0.2381#Br#4.5725#0.0000#0.0000#0#1#1#0#3#1#0#4#1#0#5#1#1#2#1#1#6#1#2#7#1#2#8#1#2#9#1|0.0;11#10#0#1#C#-1.1872#0.3619#0.3551#C#0.3277#0.3190#0.3441#C#0.8694#-0.7947#-0.5280#Br#1.0040#2.0582#-0.3506#H#-1.6019#-0.5741#0.7558#H#-1.6088#0.4927#-0.6510#H#-1.5793#1.1774#0.9784#H#0.7414#0.2689#1.3731#H#0.5327#-0.7130#-1.5711#H#0.5341#-1.7758#-0.1613#H#1.9678#-0.8205#-0.5445#0#1#1#0#4#1#0#5#1#0#6#1#1#2#1#1#3#1#1#7#1#2#8#1#2#9#1#2#10#1');
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Addition nucléophile','Mécanisme','AD','CR','0.0;9#7#-1#1#C#-1.7567#0.0165#0.0287#C#-0.2586#-0.0024#-0.0037#O#0.3514#-0.5465#-0.8903#H#-2.1627#0.5475#0.8950#H#-2.1607#-1.0076#0.0358#H#-2.1608#0.4923#-0.8786#H#0.2748#0.5002#0.8132#C#3.3514#0.0000#0.0000#N#4.5219#0.0000#0.0000#0#1#1#0#3#1#0#4#1#0#5#1#1#2#2#1#6#1#7#8#3|0.0;9#8#-1#1#C#-0.9864#0.1440#0.2429#C#0.5928#0.1210#0.3551#O#1.0350#-0.6028#1.3183#C#1.0442#-0.4165#-1.0078#N#1.4051#-0.8342#-2.0283#H#-1.3813#0.5470#1.1733#H#-1.3401#-0.8818#0.1448#H#-1.3292#0.7391#-0.5946#H#0.9600#1.1842#0.3960#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#3#1#1#8#1#3#4#3|0.0;12#10#-1#1#C#-2.2147#0.1440#0.2429#C#-0.6355#0.1210#0.3551#O#-0.1933#-0.6028#1.3183#C#-0.1841#-0.4165#-1.0078#N#0.1768#-0.8342#-2.0283#H#-2.6096#0.5470#1.1733#H#-2.5684#-0.8818#0.1448#H#-2.5575#0.7391#-0.5946#H#-0.2683#1.1842#0.3960#O#3.4615#-0.2405#0.2049#H#4.4163#-0.2132#0.1817#H#3.1768#0.4538#-0.3866#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#3#1#1#8#1#3#4#3#9#10#1#9#11#1|0.0;12#10#-1#1#C#-1.8475#0.1839#-0.2766#C#-0.3219#0.1677#-0.2480#O#0.1837#1.0629#0.7125#C#0.1733#-1.1855#0.0221#N#0.5705#-2.2486#0.2377#H#-2.2222#1.2004#-0.4684#H#-2.2864#-0.1447#0.6733#H#-2.2440#-0.4669#-1.0661#H#0.1207#0.5748#-1.1985#H#-0.1503#0.8561#1.6121#O#3.5705#0.0000#0.0000#H#4.4535#0.0000#0.0000#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#3#1#1#8#1#2#9#1#3#4#3#10#11#1');
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Réduction aldéhyde','Mécanisme','AD','CR','0.0;12#10#-1#1#C#-2.7328#0.0165#0.0287#C#-1.2348#-0.0024#-0.0037#O#-0.6247#-0.5465#-0.8903#H#-3.1388#0.5475#0.8950#H#-3.1368#-1.0076#0.0358#H#-3.1369#0.4923#-0.8786#H#-0.7014#0.5002#0.8132#B#2.9421#0.0007#0.0005#H#4.0549#0.2515#0.3114#H#2.3753#-0.4968#0.9100#H#2.3839#0.9950#-0.3102#H#2.9501#-0.7504#-0.9117#0#1#1#0#3#1#0#4#1#0#5#1#1#2#2#1#6#1#7#8#1#7#9#1#7#10#1#7#11#1|0.0;12#10#-1#1#C#-2.4096#0.0534#-0.0423#C#-0.8066#-0.0276#0.0225#O#-0.3849#-1.0054#0.7787#H#-2.7384#0.8586#-0.6809#H#-2.7690#0.1904#0.9713#H#-2.7680#-0.9026#-0.4077#H#-0.4619#0.9686#0.3924#H#-0.4596#-0.1354#-1.0340#B#3.1998#-0.0000#0.0000#H#4.3679#0.0000#-0.0001#H#2.6151#0.2648#0.9760#H#2.6152#-0.2647#-0.9760#0#1#1#0#3#1#0#4#1#0#5#1#1#2#1#1#6#1#1#7#1#8#9#1#8#10#1#8#11#1|0.0;15#12#-1#1#C#-3.9848#0.0534#-0.0423#C#-2.3817#-0.0276#0.0225#O#-1.9601#-1.0054#0.7787#H#-4.3136#0.8586#-0.6809#H#-4.3442#0.1904#0.9713#H#-4.3432#-0.9026#-0.4077#H#-2.0371#0.9686#0.3924#H#-2.0348#-0.1354#-1.0340#B#1.6246#-0.0000#0.0000#H#2.7927#0.0000#-0.0001#H#1.0399#0.2648#0.9760#H#1.0400#-0.2647#-0.9760#O#6.0774#-0.2405#0.2049#H#7.0322#-0.2132#0.1817#H#5.7927#0.4538#-0.3866#0#1#1#0#3#1#0#4#1#0#5#1#1#2#1#1#6#1#1#7#1#8#9#1#8#10#1#8#11#1#12#13#1#12#14#1|0.0;15#12#-1#1#C#-3.3874#0.2303#0.1221#C#-1.8634#0.2179#0.1244#O#-1.3578#-0.7021#-0.8225#H#-3.7836#0.9704#0.8257#H#-3.8054#-0.7429#0.3984#H#-3.7764#0.4781#-0.8742#H#-1.4488#-0.0358#1.1165#H#-1.4350#1.1782#-0.2225#H#-1.7214#-1.5941#-0.6679#B#2.2269#-0.0000#0.0000#H#3.3950#0.0000#-0.0001#H#1.6422#0.2648#0.9760#H#1.6423#-0.2647#-0.9760#O#6.3950#0.0000#0.0000#H#7.2779#0.0000#0.0000#0#1#1#0#3#1#0#4#1#0#5#1#1#2#1#1#6#1#1#7#1#2#8#1#9#10#1#9#11#1#9#12#1#13#14#1');
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Estérification','Mécanisme','AD','EPOTCR','0.0;21#18#1#1#C#-5.1654#0.1274#-0.2086#C#-3.6729#0.1631#-0.2662#O#-2.9926#0.6793#-1.1062#O#-3.0280#-0.4680#0.7599#H#-5.6018#0.6592#-1.0720#H#-5.5526#0.6180#0.6953#H#-5.5516#-0.9011#-0.2359#H#-3.6062#-0.8779#1.4337#C#0.4254#0.2303#0.1221#C#1.9495#0.2179#0.1244#O#2.4550#-0.7021#-0.8225#H#0.0292#0.9704#0.8257#H#0.0074#-0.7429#0.3984#H#0.0364#0.4781#-0.8742#H#2.3640#-0.0358#1.1165#H#2.3778#1.1782#-0.2225#H#2.0914#-1.5941#-0.6679#O#5.7462#0.3092#-0.0808#H#6.7781#0.1976#-0.0514#H#5.4550#-0.0488#0.8494#H#5.4557#-0.4580#-0.7172#0#1#1#0#4#1#0#5#1#0#6#1#1#2#2#1#3#1#3#7#1#8#9#1#8#11#1#8#12#1#8#13#1#9#10#1#9#14#1#9#15#1#10#16#1#17#18#1#17#19#1#17#20#1|-80.4;21#18#1#1#C#-4.7670#-0.0077#0.0068#C#-3.3094#-0.0021#0.0020#O#-2.5435#-0.7797#0.7241#O#-2.5710#0.7911#-0.7340#H#-5.2391#-0.7414#0.6964#H#-5.2143#-0.2339#-0.9929#H#-5.2141#0.9748#0.2999#H#-3.0518#-1.4293#1.3356#H#-3.1034#1.4282#-1.3378#C#0.8744#0.2303#0.1221#C#2.3985#0.2179#0.1244#O#2.9040#-0.7021#-0.8225#H#0.4782#0.9704#0.8257#H#0.4565#-0.7429#0.3984#H#0.4854#0.4781#-0.8742#H#2.8131#-0.0358#1.1165#H#2.8269#1.1782#-0.2225#H#2.5404#-1.5941#-0.6679#O#6.1888#-0.2405#0.2049#H#7.1435#-0.2132#0.1817#H#5.9040#0.4538#-0.3866#0#1#1#0#4#1#0#5#1#0#6#1#1#2#2#1#3#1#2#7#1#3#8#1#9#10#1#9#12#1#9#13#1#9#14#1#10#11#1#10#15#1#10#16#1#11#17#1#18#19#1#18#20#1|-186.9;21#19#1#1#C#-3.1990#-0.6834#0.4668#C#-1.9367#-0.8469#1.1844#O#-1.6939#-0.0710#2.2032#O#-1.0781#-1.8300#1.0263#O#-0.8729#0.3914#-0.2389#C#0.5306#0.3016#-0.5356#C#0.9191#1.3586#-1.5440#H#-3.8615#-1.5737#0.5456#H#-3.0504#-0.4993#-0.6247#H#-3.8064#0.1771#0.8332#H#-0.8051#-0.2395#2.6810#H#-1.2028#-2.4110#0.2055#H#-1.1732#1.3242#-0.2333#H#0.6365#-0.7269#-0.9272#H#1.0664#0.4066#0.4255#H#0.3037#1.3082#-2.4546#H#1.9660#1.2359#-1.8696#H#0.8354#2.3782#-1.1436#O#5.2508#-0.2405#0.2049#H#6.2055#-0.2132#0.1817#H#4.9660#0.4538#-0.3866#0#1#1#0#7#1#0#8#1#0#9#1#1#2#1#1#3#1#1#4#1#2#10#1#3#11#1#4#5#1#4#12#1#5#6#1#5#13#1#5#14#1#6#15#1#6#16#1#6#17#1#18#19#1#18#20#1|-219.2;21#19#1#1#C#-2.6198#1.1948#-0.2619#C#-1.4514#0.3812#-0.6078#O#-0.6194#0.6474#-1.5919#O#-0.0603#2.0744#0.4005#O#-1.2855#-0.7360#0.0106#C#-0.1666#-1.6442#-0.3272#C#0.2940#-2.1292#1.0197#H#-2.3737#2.2662#-0.0973#H#-3.1316#0.8519#0.6658#H#-3.3971#1.1696#-1.0588#H#-0.6488#1.6027#-1.9356#H#-0.2226#2.6549#1.1533#H#0.8993#2.0340#0.3216#H#0.6135#-1.1185#-0.9029#H#-0.6574#-2.4208#-0.9480#H#0.8026#-1.3508#1.6066#H#1.0088#-2.9668#0.9132#H#-0.5346#-2.5106#1.6400#O#4.2935#-0.2405#0.2049#H#5.2483#-0.2132#0.1817#H#4.0088#0.4538#-0.3866#0#1#1#0#7#1#0#8#1#0#9#1#1#2#1#1#3#1#1#4#1#2#10#1#3#11#1#3#12#1#4#5#1#5#6#1#5#13#1#5#14#1#6#15#1#6#16#1#6#17#1#18#19#1#18#20#1|-168.7;21#18#1#1#C#-4.7679#-0.3074#-0.2527#C#-3.3252#-0.1533#-0.4233#O#-2.5813#-0.8978#-1.2096#O#-2.7231#0.7823#0.2229#C#-1.2653#0.9975#0.0773#C#-0.5348#-0.0016#0.9210#H#-5.2532#-0.9923#-0.9754#H#-5.3151#0.6651#-0.3298#H#-5.0428#-0.6846#0.7636#H#-3.0587#-1.6193#-1.7394#H#-1.2247#2.0414#0.4679#H#-1.0051#0.9706#-0.9962#H#-0.8954#-0.0353#1.9619#H#0.5415#0.2587#0.9931#H#-0.5650#-1.0240#0.5187#O#3.8263#-0.2405#0.2049#H#4.7810#-0.2132#0.1817#H#3.5415#0.4538#-0.3866#O#8.0658#-0.2405#0.2049#H#9.0206#-0.2132#0.1817#H#7.7810#0.4538#-0.3866#0#1#1#0#6#1#0#7#1#0#8#1#1#2#2#1#3#1#2#9#1#3#4#1#4#5#1#4#10#1#4#11#1#5#12#1#5#13#1#5#14#1#15#16#1#15#17#1#18#19#1#18#20#1|-39.7;21#18#1#1#C#-5.2295#-0.1790#-0.5121#C#-3.7669#0.0255#-0.7167#O#-3.1185#-0.2395#-1.6953#O#-3.2272#0.5816#0.3973#C#-1.8154#0.8026#0.4056#C#-1.0875#-0.5087#0.6509#H#-5.7255#-0.4310#-1.4622#H#-5.7145#0.7178#-0.0969#H#-5.4150#-1.0016#0.1964#H#-1.7103#1.5158#1.2448#H#-1.5118#1.2820#-0.5426#H#-1.4683#-1.0171#1.5448#H#-0.0110#-0.3522#0.7836#H#-1.2186#-1.1961#-0.1976#O#3.2737#-0.2405#0.2049#H#4.2285#-0.2132#0.1817#H#2.9890#0.4538#-0.3866#O#7.5197#0.3092#-0.0808#H#8.5516#0.1976#-0.0514#H#7.2285#-0.0488#0.8494#H#7.2292#-0.4580#-0.7172#0#1#1#0#6#1#0#7#1#0#8#1#1#2#2#1#3#1#3#4#1#4#5#1#4#9#1#4#10#1#5#11#1#5#12#1#5#13#1#14#15#1#14#16#1#17#18#1#17#19#1#17#20#1');
INSERT INTO TableEpotCR (Titre,Dossier,Auteur,Format,DataDef) VALUES ('Inversion cyclohexane','Conformations','AD','EPOTCR','0.0;18#18#0#1#C#-1.4209#0.3282#-0.2345#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.4213#-0.3276#0.2394#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-2.4346#0.5629#0.1361#H#-1.4869#0.3427#-1.3380#H#-1.7041#-1.8284#-0.1149#H#-1.0272#-1.1087#1.3507#H#0.4375#-1.4403#-1.3489#H#0.7316#-2.3899#0.1130#H#2.4357#-0.5623#-0.1292#H#1.4847#-0.3433#1.3431#H#1.0324#1.1107#-1.3454#H#1.7052#1.8290#0.1227#H#-0.7305#2.3904#-0.1173#H#-0.4389#1.4483#1.3497#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|17.3;18#18#0#1#C#-1.5406#0.3559#0.0557#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.4215#-0.3279#0.2415#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-2.3648#0.5470#0.7625#H#-1.9685#0.4549#-0.9597#H#-1.6995#-1.7822#-0.2179#H#-1.0243#-1.2907#1.3357#H#0.4413#-1.4356#-1.3495#H#0.7236#-2.3908#0.1141#H#2.4367#-0.5620#-0.1242#H#1.4807#-0.3423#1.3455#H#1.0320#1.1032#-1.3459#H#1.6993#1.8336#0.1217#H#-0.7471#2.3435#-0.2270#H#-0.3560#1.6189#1.3325#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|44.1;18#18#0#1#C#-1.5522#0.3588#0.3707#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.4211#-0.3278#0.2459#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-2.0790#0.4809#1.3311#H#-2.3062#0.5328#-0.4186#H#-1.6977#-1.6503#-0.3839#H#-1.0801#-1.5267#1.2589#H#0.4449#-1.4299#-1.3500#H#0.7220#-2.3925#0.1092#H#2.4382#-0.5623#-0.1135#H#1.4714#-0.3400#1.3500#H#1.0326#1.0966#-1.3462#H#1.6986#1.8354#0.1175#H#-0.8045#2.2220#-0.3925#H#-0.3074#1.8539#1.2541#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|48.5;18#18#0#1#C#-1.4544#0.3363#0.6694#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.4210#-0.3275#0.2467#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-1.5949#0.3687#1.7649#H#-2.4386#0.5633#0.2270#H#-1.6919#-1.4193#-0.5444#H#-1.1941#-1.7398#1.1095#H#0.4455#-1.4287#-1.3491#H#0.7274#-2.3919#0.1064#H#2.4392#-0.5627#-0.1086#H#1.4651#-0.3388#1.3514#H#1.0326#1.0956#-1.3456#H#1.7032#1.8323#0.1150#H#-0.9010#2.0072#-0.5529#H#-0.3182#2.0969#1.1032#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|28.1;18#18#0#1#C#-1.2598#0.2915#0.9133#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.4248#-0.3284#0.2370#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-1.0030#0.2324#1.9882#H#-2.3326#0.5390#0.8653#H#-1.6816#-1.1600#-0.6191#H#-1.3112#-1.8592#0.9517#H#0.4426#-1.4389#-1.3487#H#0.7340#-2.3890#0.1110#H#2.4398#-0.5627#-0.1277#H#1.4794#-0.3427#1.3421#H#1.0340#1.1062#-1.3447#H#1.7077#1.8268#0.1197#H#-1.0022#1.7727#-0.6242#H#-0.3702#2.2516#0.9470#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|17.6;18#18#0#1#C#-0.9937#0.2301#1.0705#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.4578#-0.3361#0.1686#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-0.4090#0.0974#1.9992#H#-2.0228#0.4670#1.3976#H#-1.6770#-0.9585#-0.6150#H#-1.3930#-1.8965#0.8528#H#0.4231#-1.4848#-1.3474#H#0.7392#-2.3805#0.1367#H#2.4346#-0.5604#-0.2976#H#1.6282#-0.3761#1.2604#H#1.0378#1.1548#-1.3435#H#1.7085#1.8166#0.1457#H#-1.0859#1.5967#-0.6156#H#-0.4204#2.3158#0.8511#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|31.4;18#18#0#1#C#-0.9937#0.2301#1.0705#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.5468#-0.3563#-0.0993#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-0.3889#0.0908#1.9857#H#-2.0183#0.4668#1.4086#H#-1.6766#-0.9557#-0.6152#H#-1.3894#-1.8996#0.8498#H#0.3508#-1.6609#-1.3207#H#0.7621#-2.3236#0.2566#H#2.3352#-0.5385#-0.8488#H#2.0278#-0.4696#0.8916#H#1.0466#1.3409#-1.3173#H#1.7046#1.7588#0.2584#H#-1.0862#1.5919#-0.6171#H#-0.4190#2.3182#0.8474#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|48.7;18#18#0#1#C#-0.9937#0.2301#1.0705#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.5475#-0.3561#-0.3824#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-0.3848#0.0900#1.9838#H#-2.0167#0.4664#1.4120#H#-1.6748#-0.9514#-0.6158#H#-1.3865#-1.9031#0.8455#H#0.3110#-1.8887#-1.2337#H#0.8180#-2.1957#0.4195#H#2.0594#-0.4736#-1.3524#H#2.3152#-0.5351#0.3930#H#1.1082#1.5635#-1.2313#H#1.6977#1.6204#0.4204#H#-1.0867#1.5872#-0.6188#H#-0.4149#2.3203#0.8433#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|44.7;18#18#0#1#C#-0.9937#0.2301#1.0705#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.4598#-0.3355#-0.6507#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-0.3866#0.0905#1.9848#H#-2.0172#0.4665#1.4106#H#-1.6743#-0.9510#-0.6170#H#-1.3830#-1.9060#0.8439#H#0.3195#-2.1015#-1.0931#H#0.9004#-1.9976#0.5636#H#1.6235#-0.3716#-1.7434#H#2.4362#-0.5619#-0.1897#H#1.2082#1.7504#-1.0934#H#1.6846#1.4099#0.5651#H#-1.0863#1.5867#-0.6194#H#-0.4106#2.3213#0.8415#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|21.3;18#18#0#1#C#-0.9937#0.2301#1.0705#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.2929#-0.2966#-0.8759#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-0.3900#0.0913#1.9867#H#-2.0183#0.4667#1.4079#H#-1.6735#-0.9542#-0.6179#H#-1.3819#-1.9054#0.8459#H#0.3574#-2.2391#-0.9577#H#0.9879#-1.7947#0.6286#H#1.0943#-0.2487#-1.9639#H#2.3617#-0.5439#-0.7682#H#1.3030#1.8585#-0.9554#H#1.6739#1.1874#0.6318#H#-1.0841#1.5895#-0.6207#H#-0.4100#2.3204#0.8436#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1|1.4;18#18#0#1#C#-0.9937#0.2301#1.0705#C#-0.9920#-1.0648#0.2464#C#0.4254#-1.3906#-0.2444#C#1.0644#-0.2435#-1.0344#C#0.9938#1.0662#-0.2412#C#-0.4248#1.3929#0.2455#H#-0.3928#0.0919#1.9885#H#-2.0191#0.4669#1.4056#H#-1.6730#-0.9590#-0.6184#H#-1.3851#-1.9020#0.8499#H#0.4019#-2.3063#-0.8647#H#1.0670#-1.6333#0.6264#H#0.5419#-0.1206#-2.0019#H#2.1143#-0.4867#-1.2768#H#1.3736#1.8990#-0.8630#H#1.6734#1.0071#0.6310#H#-1.0813#1.5937#-0.6212#H#-0.4145#2.3189#0.8472#0#1#1#0#5#1#0#6#1#0#7#1#1#2#1#1#8#1#1#9#1#2#3#1#2#10#1#2#11#1#3#4#1#3#12#1#3#13#1#4#5#1#4#14#1#4#15#1#5#16#1#5#17#1');

-- 007_ChimPackPro: the tables of ChimPackDB that no other part ships, with the columns its queries,
-- INSERTs and readers name. The libraries (dosages, répartitions, E-pH, cinétique rédox,
-- indicateurs, équilibres, stabilité, Ellingham, binaires, orbitales frontières) are filled by the
-- code's own seeders when the start prepares the database (ChimPackDB.prepareDB); here only what no
-- code of the program writes. Flags read back with bool.Parse are BOOLEAN (System.Data.SQLite reads
-- them as True/False); TableCinRedox's flags are compared with "1", so INTEGER.

CREATE TABLE TableDosage (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur INTEGER, BecherListe TEXT, BuretteListe TEXT, Affichage INTEGER);

CREATE TABLE TableRepartition (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    AbscisseName TEXT, Data TEXT, Min REAL, Max REAL, TypeRepartition INTEGER, GrandeurRepartition INTEGER);

CREATE TABLE TableEpH (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur TEXT, Contenu TEXT, Affichage INTEGER, FlagEau BOOLEAN DEFAULT 0, OrigineSimulation INTEGER, Data BLOB);

CREATE TABLE TableCinRedox (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Etude INTEGER, EMin REAL, EMax REAL, IMin REAL, IMax REAL, FlagSomme INTEGER, FlagEau INTEGER,
    Systeme0 TEXT, Systeme1 TEXT, Systeme2 TEXT, FlagDosage INTEGER, InfoDosage TEXT);

-- Nature: the INDICATEUR value (0 ACIDE, 3 REDOX); colours "r#g#b".
CREATE TABLE TableIndicateurs (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Nature INTEGER, CouleurBas TEXT, CouleurHaut TEXT,
    CouleurNameBas TEXT, CouleurNameHaut TEXT, ValeurLimiteBas REAL, ValeurLimiteHaut REAL, ValeurVirage REAL,
    EspeceID INTEGER DEFAULT -1);

CREATE TABLE TableEquilibre (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur INTEGER, Contenu TEXT, Affichage INTEGER, DataImposed TEXT, QuantitesStr TEXT);

CREATE TABLE TableEquilibres (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur INTEGER, EspecesStr TEXT, ReactionsStr TEXT, QuantitesStr TEXT, Affichage INTEGER, DataImposed TEXT);

CREATE TABLE TableStability (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    T REAL, Reference TEXT, Abscisse TEXT, Ordonnee TEXT, Especes TEXT, DataImposed TEXT,
    StabilityX INTEGER, StabilityY INTEGER, MinX REAL, MaxX REAL, MinY REAL, MaxY REAL);

CREATE TABLE TableEllingham (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Grandeur TEXT, Contenu TEXT, Affichage INTEGER);

CREATE TABLE TableBinaire (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, SousDossier TEXT, Auteur TEXT,
    Version INTEGER DEFAULT 1, Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT,
    Cache TEXT, GrandeurBinaire INTEGER, FlagIso INTEGER, GrandeurAbscisse INTEGER, TRef REAL, PRef REAL,
    FormuleA TEXT, MasseA REAL, TA REAL, PA REAL, LA REAL, FormuleB TEXT, MasseB REAL, TB REAL, PB REAL, LB REAL,
    XAz REAL, TAz REAL, PAz REAL, InfoMiscibiliteA TEXT, InfoMiscibiliteB TEXT, InfoActivite TEXT,
    InfoDefini TEXT, InfoEutectique TEXT, InfoRefroidissement TEXT, OrigineSimulation INTEGER,
    FlagGenerique BOOLEAN DEFAULT 0, Data BLOB, FormatData INTEGER, Biblio TEXT);

CREATE TABLE TableOrbitalesFrontieres (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    FlagFragment BOOLEAN DEFAULT 0,
    Molecule1 TEXT, Format1 INTEGER, OM1 TEXT, Molecule2 TEXT, Format2 INTEGER, OM2 TEXT,
    Molecule3 TEXT, Format3 INTEGER, OM3 TEXT, Molecule4 TEXT, Format4 INTEGER, OM4 TEXT);

-- Files and computed entries: filled from the data folders (Documents, BarrieresRotation,
-- ChemStructPack) or by MOPAC (vibrations) when RegenereDB runs, and by the user's saves.
CREATE TABLE TableDocuments (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1,
    Info TEXT, FlagExercice BOOLEAN DEFAULT 0, EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Extension TEXT, Data BLOB);

CREATE TABLE TableVibration (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, MolName TEXT, MolSmile TEXT,
    IndiceVibration INTEGER, MolDef TEXT, VibrationDef TEXT, Frequence REAL);

CREATE TABLE TableBarriereRotation (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Dossier TEXT, Auteur TEXT, Info TEXT, CAS TEXT,
    BarriereRotationDef TEXT);

CREATE TABLE TableBigMol (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT, Version INTEGER, Auteur TEXT, Dossier TEXT, Nom TEXT, IUPAC TEXT,
    Synonyme TEXT, CAS TEXT, Smiles TEXT, Inchy TEXT, Formule TEXT, Format TEXT, Geometrie TEXT, Info TEXT,
    Masse REAL, Fusion REAL, Ebullition REAL);

CREATE TABLE TableProprietesPhysiques (
    id INTEGER,
    formula TEXT, nombre TEXT, peso_molecular TEXT, tc TEXT, pc TEXT, vc TEXT, API TEXT, Cp_ideal_A TEXT,
    Cp_ideal_B TEXT, Cp_ideal_C TEXT, Cp_ideal_D TEXT, Cp_ideal_E TEXT, Cp_ideal_F TEXT, antoine_A TEXT, antoine_B TEXT, antoine_C TEXT,
    henry_A TEXT, henry_B TEXT, henry_C TEXT, henry_D TEXT, visco_A TEXT, visco_B TEXT, tension_A TEXT, tension_B TEXT,
    rhoS_DIPPR_EQ TEXT, rhoS_DIPPR_A TEXT, rhoS_DIPPR_B TEXT, rhoS_DIPPR_C TEXT, rhoS_DIPPR_D TEXT, rhoS_DIPPR_E TEXT, rhoS_DIPPR_tmin TEXT, rhoS_DIPPR_tmax TEXT,
    rhoL_DIPPR_EQ TEXT, rhoL_DIPPR_A TEXT, rhoL_DIPPR_B TEXT, rhoL_DIPPR_C TEXT, rhoL_DIPPR_D TEXT, rhoL_DIPPR_E TEXT, rhoL_DIPPR_tmin TEXT, rhoL_DIPPR_tmax TEXT,
    Pv_DIPPR_EQ TEXT, Pv_DIPPR_A TEXT, Pv_DIPPR_B TEXT, Pv_DIPPR_C TEXT, Pv_DIPPR_D TEXT, Pv_DIPPR_E TEXT, Pv_DIPPR_tmin TEXT, Pv_DIPPR_tmax TEXT,
    Hv_DIPPR_EQ TEXT, Hv_DIPPR_A TEXT, Hv_DIPPR_B TEXT, Hv_DIPPR_C TEXT, Hv_DIPPR_D TEXT, Hv_DIPPR_E TEXT, Hv_DIPPR_tmin TEXT, Hv_DIPPR_tmax TEXT,
    CpS_DIPPR_EQ TEXT, CpS_DIPPR_A TEXT, CpS_DIPPR_B TEXT, CpS_DIPPR_C TEXT, CpS_DIPPR_D TEXT, CpS_DIPPR_E TEXT, CpS_DIPPR_tmin TEXT, CpS_DIPPR_tmax TEXT,
    CpL_DIPPR_EQ TEXT, CpL_DIPPR_A TEXT, CpL_DIPPR_B TEXT, CpL_DIPPR_C TEXT, CpL_DIPPR_D TEXT, CpL_DIPPR_E TEXT, CpL_DIPPR_tmin TEXT, CpL_DIPPR_tmax TEXT,
    CpG_DIPPR_EQ TEXT, CpG_DIPPR_A TEXT, CpG_DIPPR_B TEXT, CpG_DIPPR_C TEXT, CpG_DIPPR_D TEXT, CpG_DIPPR_E TEXT, CpG_DIPPR_tmin TEXT, CpG_DIPPR_tmax TEXT,
    muL_DIPPR_EQ TEXT, muL_DIPPR_A TEXT, muL_DIPPR_B TEXT, muL_DIPPR_C TEXT, muL_DIPPR_D TEXT, muL_DIPPR_E TEXT, muL_DIPPR_tmin TEXT, muL_DIPPR_tmax TEXT,
    muG_DIPPR_EQ TEXT, muG_DIPPR_A TEXT, muG_DIPPR_B TEXT, muG_DIPPR_C TEXT, muG_DIPPR_D TEXT, muG_DIPPR_E TEXT, muG_DIPPR_tmin TEXT, muG_DIPPR_tmax TEXT,
    ThcondL_DIPPR_EQ TEXT, ThcondL_DIPPR_A TEXT, ThcondL_DIPPR_B TEXT, ThcondL_DIPPR_C TEXT, ThcondL_DIPPR_D TEXT, ThcondL_DIPPR_E TEXT, ThcondL_DIPPR_tmin TEXT, ThcondL_DIPPR_tmax TEXT,
    ThcondG_DIPPR_EQ TEXT, ThcondG_DIPPR_A TEXT, ThcondG_DIPPR_B TEXT, ThcondG_DIPPR_C TEXT, ThcondG_DIPPR_D TEXT, ThcondG_DIPPR_E TEXT, ThcondG_DIPPR_tmin TEXT, ThcondG_DIPPR_tmax TEXT,
    tension_DIPPR_EQ TEXT, tension_DIPPR_A TEXT, tension_DIPPR_B TEXT, tension_DIPPR_C TEXT, tension_DIPPR_D TEXT, tension_DIPPR_E TEXT, tension_DIPPR_tmin TEXT, tension_DIPPR_tmax TEXT,
    momento_dipolar TEXT, constante_volumen_liquido TEXT, constante_rackett TEXT, densidad_especifica TEXT, factor_acentrico TEXT, parametro_solubilidad TEXT, watson TEXT, MSRK_A TEXT,
    MSRK_B TEXT, Stiehl TEXT, t_ebullicion TEXT, t_fusion TEXT, CAS_id TEXT, formula_alternativa TEXT, UNIFAC TEXT, diametro_molecular TEXT,
    Eps_k TEXT, UNIQUAC_area TEXT, UNIQUAC_volumen TEXT, factor_acentrico_modificado TEXT, calor_formacion_gas TEXT, energia_libre_gas TEXT, volumen_wilson TEXT, calor_combustion_neto TEXT,
    calor_combustion_bruto TEXT, nombre_alternativo TEXT, volumen_caracteristico TEXT, calor_formacion_solido TEXT, energia_libre_solido TEXT, parametro_polar TEXT, smile TEXT);

-- As constructMolecularCrossReference creates it; the rows come from MolecularCrossReference.csv
-- when RegenereDB runs (the code reads no other source).
CREATE TABLE TableMolecularCrossReference (
    CAS TEXT UNIQUE NOT NULL, Name TEXT NOT NULL, Smiles TEXT NULL, InChiKey TEXT NULL, InChi TEXT NULL);

INSERT INTO TableMolecularCrossReference (CAS, Name, Smiles, InChiKey, InChi) VALUES
    ('7732-18-5', 'Eau', 'O', 'XLYOFNOQVPJJNP-UHFFFAOYSA-N', 'InChI=1S/H2O/h1H2'),
    ('67-56-1', 'Méthanol', 'CO', 'OKKJLVBELUTLKV-UHFFFAOYSA-N', 'InChI=1S/CH4O/c1-2/h2H,1H3'),
    ('64-17-5', 'Ethanol', 'CCO', 'LFQSCWFLJHTTHZ-UHFFFAOYSA-N', 'InChI=1S/C2H6O/c1-2-3/h3H,2H2,1H3'),
    ('67-64-1', 'Propanone', 'CC(=O)C', 'CSCPPACGZOOCGX-UHFFFAOYSA-N', 'InChI=1S/C3H6O/c1-3(2)4/h1-2H3'),
    ('64-19-7', 'Acide éthanoïque', 'CC(=O)O', 'QTBSBXVTEAMEQO-UHFFFAOYSA-N', 'InChI=1S/C2H4O2/c1-2(3)4/h1H3,(H,3,4)'),
    ('71-43-2', 'Benzène', 'c1ccccc1', 'UHOVQNZJYSORNB-UHFFFAOYSA-N', 'InChI=1S/C6H6/c1-2-4-6-5-3-1/h1-6H');

-- Copies used by Sauvegarde (_reserve), Restaure and Reinitialise (_origine, filled by prepareDB):
-- INSERT INTO ... SELECT * FROM ..., so each copy has its table's columns in the same order. The
-- TableMol and TableEpotCR copies take them from data/002_TelbeTra.sql, which runs before this file;
-- data/009_Cinetique.sql makes the TableCinetique ones.
CREATE TABLE TableDosage_origine AS SELECT * FROM TableDosage WHERE 0;
CREATE TABLE TableDosage_reserve AS SELECT * FROM TableDosage WHERE 0;
CREATE TABLE TableDocuments_origine AS SELECT * FROM TableDocuments WHERE 0;
CREATE TABLE TableDocuments_reserve AS SELECT * FROM TableDocuments WHERE 0;
CREATE TABLE TableVibration_origine AS SELECT * FROM TableVibration WHERE 0;
CREATE TABLE TableVibration_reserve AS SELECT * FROM TableVibration WHERE 0;
CREATE TABLE TableBarriereRotation_origine AS SELECT * FROM TableBarriereRotation WHERE 0;
CREATE TABLE TableBarriereRotation_reserve AS SELECT * FROM TableBarriereRotation WHERE 0;
CREATE TABLE TableMol_origine AS SELECT * FROM TableMol WHERE 0;
CREATE TABLE TableMol_reserve AS SELECT * FROM TableMol WHERE 0;
CREATE TABLE TableEpotCR_origine AS SELECT * FROM TableEpotCR WHERE 0;
CREATE TABLE TableEpotCR_reserve AS SELECT * FROM TableEpotCR WHERE 0;

-- 008_ChimSol: the solution-chemistry reference tables read by ChimSolDB and HBDB.
-- Species: Formule is the base form, Formule1..4 carry 1..4 more H+; PKa1 belongs to the most
-- protonated form. Nature: 0 inert, 1 Lewis base, 2 Brønsted base, 3 Lewis acid, 4 conjugate acid.
-- Etat: 0 dissolved, 1 solid, 2 liquid, 3 gas. Gamma: limiting molar conductivity (mS.m2/mol).
-- pKa, pKs, log beta and E° (V, 25 °C) are the usual tabulated values.

CREATE TABLE TableSaucesEspeces (
  Formule TEXT NOT NULL, Formule1 TEXT NOT NULL DEFAULT '', Formule2 TEXT NOT NULL DEFAULT '',
  Formule3 TEXT NOT NULL DEFAULT '', Formule4 TEXT NOT NULL DEFAULT '',
  Masse REAL NOT NULL DEFAULT 0, Nature INTEGER NOT NULL DEFAULT 0, Charge INTEGER NOT NULL DEFAULT 0,
  Etat INTEGER NOT NULL DEFAULT 0, PropRedox BOOLEAN NOT NULL DEFAULT 0, Cache BOOLEAN NOT NULL DEFAULT 0,
  NbH_max INTEGER NOT NULL DEFAULT 0,
  PKa1 REAL NOT NULL DEFAULT 0, PKa2 REAL NOT NULL DEFAULT 0, PKa3 REAL NOT NULL DEFAULT 0, PKa4 REAL NOT NULL DEFAULT 0,
  Gamma0 REAL NOT NULL DEFAULT 0, Gamma1 REAL NOT NULL DEFAULT 0, Gamma2 REAL NOT NULL DEFAULT 0,
  Gamma3 REAL NOT NULL DEFAULT 0, Gamma4 REAL NOT NULL DEFAULT 0,
  Probleme INTEGER NOT NULL DEFAULT 0, Henry REAL NOT NULL DEFAULT 0, GazID INTEGER NOT NULL DEFAULT 0,
  AutoAcide BOOLEAN NOT NULL DEFAULT 0, Degre REAL NOT NULL DEFAULT 0, RefRedoxID TEXT NOT NULL DEFAULT '',
  SpectreID INTEGER NOT NULL DEFAULT -1);

INSERT INTO TableSaucesEspeces (Formule, Formule1, Formule2, Formule3, Formule4, Masse, Nature, Charge, Etat, PropRedox, NbH_max, PKa1, PKa2, PKa3, PKa4, Gamma0, Gamma1, Gamma2, AutoAcide, Degre, RefRedoxID) VALUES
  ('H+',       '',         '',         '',      '',    1.008,   4,  1, 0, 0, 0, 0,    0,    0,     0,     34.98, 0,     0,    0, 0, ''),
  ('OH-',      '',         '',         '',      '',    17.007,  2, -1, 0, 0, 0, 0,    0,    0,     0,     19.86, 0,     0,    0, 0, ''),
  ('H2O',      '',         '',         '',      '',    18.015,  0,  0, 2, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, ''),
  ('Na+',      '',         '',         '',      '',    22.990,  0,  1, 0, 0, 0, 0,    0,    0,     0,     5.01,  0,     0,    0, 0, ''),
  ('Cl-',      '',         '',         '',      '',    35.453,  0, -1, 0, 1, 0, 0,    0,    0,     0,     7.63,  0,     0,    0, -1, 'Cl'),
  ('Br-',      '',         '',         '',      '',    79.904,  0, -1, 0, 1, 0, 0,    0,    0,     0,     7.81,  0,     0,    0, -1, 'Br'),
  ('I-',       '',         '',         '',      '',    126.904, 0, -1, 0, 1, 0, 0,    0,    0,     0,     7.68,  0,     0,    0, -1, 'I'),
  ('NO3-',     '',         '',         '',      '',    62.004,  0, -1, 0, 1, 0, 0,    0,    0,     0,     7.14,  0,     0,    0, 5, 'N'),
  ('CH3COO-',  'CH3COOH',  '',         '',      '',    59.044,  2, -1, 0, 0, 1, 4.76, 0,    0,     0,     4.09,  0,     0,    1, 0, ''),
  ('NH3',      '(NH4)+',   '',         '',      '',    17.031,  2,  0, 0, 1, 1, 9.25, 0,    0,     0,     0,     7.34,  0,    1, -3, 'N'),
  ('CN-',      'HCN',      '',         '',      '',    26.018,  2, -1, 0, 0, 1, 9.21, 0,    0,     0,     7.80,  0,     0,    1, 0, ''),
  ('(PO4)3-',  '(HPO4)2-', '(H2PO4)-', 'H3PO4', '',    94.971,  2, -3, 0, 0, 3, 2.15, 7.20, 12.35, 0,     27.84, 11.40, 3.60, 1, 0, ''),
  ('Cit3-',    'HCit2-',   'H2Cit-',   'H3Cit', '',    189.100, 2, -3, 0, 0, 3, 3.13, 4.76, 6.40,  0,     21.00, 0,     0,    1, 0, ''),
  ('Y4-',      'HY3-',     'H2Y2-',    'H3Y-',  'H4Y', 288.210, 2, -4, 0, 0, 4, 2.00, 2.67, 6.16,  10.26, 0,     0,     0,    1, 0, ''),
  ('Ca2+',     '',         '',         '',      '',    40.078,  3,  2, 0, 0, 0, 0,    0,    0,     0,     11.90, 0,     0,    0, 0, ''),
  ('Ba2+',     '',         '',         '',      '',    137.327, 3,  2, 0, 1, 0, 0,    0,    0,     0,     12.72, 0,     0,    0, 2, 'Ba'),
  ('Al',       '',         '',         '',      '',    26.982,  0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Al'),
  ('Al3+',     '',         '',         '',      '',    26.982,  3,  3, 0, 1, 0, 0,    0,    0,     0,     18.30, 0,     0,    0, 3, 'Al'),
  ('Ag',       '',         '',         '',      '',    107.868, 0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Ag'),
  ('Ag+',      '',         '',         '',      '',    107.868, 3,  1, 0, 1, 0, 0,    0,    0,     0,     6.19,  0,     0,    0, 1, 'Ag'),
  ('AgBr',     '',         '',         '',      '',    187.772, 0,  0, 1, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 1, ''),
  ('Cu',       '',         '',         '',      '',    63.546,  0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Cu'),
  ('Cu2+',     '',         '',         '',      '',    63.546,  3,  2, 0, 1, 0, 0,    0,    0,     0,     10.72, 0,     0,    0, 2, 'Cu'),
  ('Zn',       '',         '',         '',      '',    65.38,   0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Zn'),
  ('Zn2+',     '',         '',         '',      '',    65.38,   3,  2, 0, 1, 0, 0,    0,    0,     0,     10.56, 0,     0,    0, 2, 'Zn'),
  ('Hg',       '',         '',         '',      '',    200.59,  0,  0, 2, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Hg'),
  ('Hg2+',     '',         '',         '',      '',    200.59,  3,  2, 0, 1, 0, 0,    0,    0,     0,     12.72, 0,     0,    0, 2, 'Hg'),
  ('HgY2-',    '',         '',         '',      '',    488.80,  0, -2, 0, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 2, ''),
  ('Fe',       '',         '',         '',      '',    55.845,  0,  0, 1, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 0, 'Fe'),
  ('Fe2+',     '',         '',         '',      '',    55.845,  3,  2, 0, 1, 0, 0,    0,    0,     0,     10.70, 0,     0,    0, 2, 'Fe'),
  ('Fe3+',     '',         '',         '',      '',    55.845,  3,  3, 0, 1, 0, 0,    0,    0,     0,     20.40, 0,     0,    0, 3, 'Fe'),
  ('Fe(OH)2',  '',         '',         '',      '',    89.860,  0,  0, 1, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 2, ''),
  ('Fe(OH)3',  '',         '',         '',      '',    106.867, 0,  0, 1, 0, 0, 0,    0,    0,     0,     0,     0,     0,    0, 3, ''),
  ('Ce3+',     '',         '',         '',      '',    140.116, 3,  3, 0, 1, 0, 0,    0,    0,     0,     20.94, 0,     0,    0, 3, 'Ce'),
  ('Ce4+',     '',         '',         '',      '',    140.116, 3,  4, 0, 1, 0, 0,    0,    0,     0,     0,     0,     0,    0, 4, 'Ce');

-- The redox systems of the E-pH diagrams and titrations: one species a degree, its acid forms or
-- its hydroxide (TableSaucesCplx) giving the other domains of that degree. E° (V), pKa, pKs at 25 °C:
-- CRC Handbook, Lange's Handbook; the couples of dissolved I2 and H2CO3 and of N2/(NH4)+ from the NBS
-- Gibbs energies; Cl2 and N2 gases, Br2 liquid; (HSO4)- couples from those of (SO4)2- with pKa 1.99;
-- Au(OH)3's pKs from the E° of Au(OH)3/Au (1.45) and Au3+/Au (1.498). The (S4O6)2-/(S2O3)2- couple of
-- iodometry is a system of its own ('S2O3'), out of the sulfur diagram.
INSERT INTO TableSaucesEspeces (Formule, Formule1, Formule2, Formule3, Formule4, Masse, Nature, Charge, Etat, PropRedox, NbH_max, PKa1, PKa2, PKa3, PKa4, Gamma0, Gamma1, Gamma2, AutoAcide, Degre, RefRedoxID) VALUES
  ('Mn',        '',           '',            '',        '', 54.938,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Mn'),
  ('Mn2+',      '',           '',            '',        '', 54.938,  3,  2, 0, 1, 0, 0,    0,     0,     0, 10.70, 0,    0, 0, 2,   'Mn'),
  ('MnO2',      '',           '',            '',        '', 86.937,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 4,   'Mn'),
  ('(MnO4)-',   '',           '',            '',        '', 118.936, 0, -1, 0, 1, 0, 0,    0,     0,     0, 6.13,  0,    0, 0, 7,   'Mn'),
  ('Cr',        '',           '',            '',        '', 51.996,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Cr'),
  ('Cr2+',      '',           '',            '',        '', 51.996,  3,  2, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 2,   'Cr'),
  ('Cr3+',      '',           '',            '',        '', 51.996,  3,  3, 0, 1, 0, 0,    0,     0,     0, 20.10, 0,    0, 0, 3,   'Cr'),
  ('(Cr2O7)2-', '',           '',            '',        '', 215.988, 0, -2, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 6,   'Cr'),
  ('F-',        'HF',         '',            '',        '', 18.998,  2, -1, 0, 1, 1, 3.20, 0,     0,     0, 5.54,  0,    0, 1, -1,  'F'),
  ('F2',        '',           '',            '',        '', 37.997,  0,  0, 3, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'F'),
  ('Cl2',       '',           '',            '',        '', 70.906,  0,  0, 3, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Cl'),
  ('ClO-',      'HClO',       '',            '',        '', 51.452,  2, -1, 0, 1, 1, 7.53, 0,     0,     0, 0,     0,    0, 1, 1,   'Cl'),
  ('Br2',       '',           '',            '',        '', 159.808, 0,  0, 2, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Br'),
  ('(BrO3)-',   '',           '',            '',        '', 127.904, 0, -1, 0, 1, 0, 0,    0,     0,     0, 5.57,  0,    0, 0, 5,   'Br'),
  ('I2',        '',           '',            '',        '', 253.809, 0,  0, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'I'),
  ('(IO3)-',    '',           '',            '',        '', 174.903, 0, -1, 0, 1, 0, 0,    0,     0,     0, 4.05,  0,    0, 0, 5,   'I'),
  ('N2',        '',           '',            '',        '', 28.014,  0,  0, 3, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'N'),
  ('As',        '',           '',            '',        '', 74.922,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'As'),
  ('(H2AsO3)-', 'H3AsO3',     '',            '',        '', 124.935, 2, -1, 0, 1, 1, 9.29, 0,     0,     0, 0,     0,    0, 1, 3,   'As'),
  ('(AsO4)3-',  '(HAsO4)2-',  '(H2AsO4)-',   'H3AsO4',  '', 138.918, 2, -3, 0, 1, 3, 2.26, 6.76,  11.29, 0, 0,     0,    0, 1, 5,   'As'),
  ('Ba',        '',           '',            '',        '', 137.327, 0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Ba'),
  ('Bi',        '',           '',            '',        '', 208.980, 0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Bi'),
  ('Bi3+',      '',           '',            '',        '', 208.980, 3,  3, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 3,   'Bi'),
  ('Cd',        '',           '',            '',        '', 112.414, 0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Cd'),
  ('Cd2+',      '',           '',            '',        '', 112.414, 3,  2, 0, 1, 0, 0,    0,     0,     0, 10.80, 0,    0, 0, 2,   'Cd'),
  ('CH4',       '',           '',            '',        '', 16.043,  0,  0, 3, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, -4,  'C'),
  ('C',         '',           '',            '',        '', 12.011,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'C'),
  ('(CO3)2-',   '(HCO3)-',    'H2CO3',       '',        '', 60.008,  2, -2, 0, 1, 2, 6.35, 10.33, 0,     0, 13.86, 4.45, 0, 1, 4,   'C'),
  ('Co',        '',           '',            '',        '', 58.933,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Co'),
  ('Co2+',      '',           '',            '',        '', 58.933,  3,  2, 0, 1, 0, 0,    0,     0,     0, 11.00, 0,    0, 0, 2,   'Co'),
  ('Co3+',      '',           '',            '',        '', 58.933,  3,  3, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 3,   'Co'),
  ('Sn',        '',           '',            '',        '', 118.710, 0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Sn'),
  ('Sn2+',      '',           '',            '',        '', 118.710, 3,  2, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 2,   'Sn'),
  ('Sn4+',      '',           '',            '',        '', 118.710, 3,  4, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 4,   'Sn'),
  ('Mg',        '',           '',            '',        '', 24.305,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Mg'),
  ('Mg2+',      '',           '',            '',        '', 24.305,  3,  2, 0, 1, 0, 0,    0,     0,     0, 10.60, 0,    0, 0, 2,   'Mg'),
  ('Ni',        '',           '',            '',        '', 58.693,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Ni'),
  ('Ni2+',      '',           '',            '',        '', 58.693,  3,  2, 0, 1, 0, 0,    0,     0,     0, 9.92,  0,    0, 0, 2,   'Ni'),
  ('NiO2',      '',           '',            '',        '', 90.692,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 4,   'Ni'),
  ('Au',        '',           '',            '',        '', 196.967, 0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Au'),
  ('Au+',       '',           '',            '',        '', 196.967, 3,  1, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 1,   'Au'),
  ('Au3+',      '',           '',            '',        '', 196.967, 3,  3, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 3,   'Au'),
  ('Os',        '',           '',            '',        '', 190.23,  0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Os'),
  ('OsO4',      '',           '',            '',        '', 254.23,  0,  0, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 8,   'Os'),
  ('Pb',        '',           '',            '',        '', 207.2,   0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'Pb'),
  ('Pb2+',      '',           '',            '',        '', 207.2,   3,  2, 0, 1, 0, 0,    0,     0,     0, 14.20, 0,    0, 0, 2,   'Pb'),
  ('PbO2',      '',           '',            '',        '', 239.2,   0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 4,   'Pb'),
  ('HS-',       'H2S',        '',            '',        '', 33.074,  2, -1, 0, 1, 1, 7.05, 0,     0,     0, 6.50,  0,    0, 1, -2,  'S'),
  ('S',         '',           '',            '',        '', 32.06,   0,  0, 1, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 0,   'S'),
  ('(SO3)2-',   '(HSO3)-',    'H2SO3',       '',        '', 80.06,   2, -2, 0, 1, 2, 1.86, 7.17,  0,     0, 14.40, 0,    0, 1, 4,   'S'),
  ('(SO4)2-',   '(HSO4)-',    '',            '',        '', 96.06,   2, -2, 0, 1, 1, 1.99, 0,     0,     0, 16.00, 0,    0, 1, 6,   'S'),
  ('(S2O3)2-',  '(HS2O3)-',   'H2S2O3',      '',        '', 112.13,  2, -2, 0, 1, 2, 0.6,  1.74,  0,     0, 17.00, 0,    0, 1, 2,   'S2O3'),
  ('(S4O6)2-',  '',           '',            '',        '', 224.26,  0, -2, 0, 1, 0, 0,    0,     0,     0, 0,     0,    0, 0, 2.5, 'S2O3');

-- Copper(I), the degree of the copper halides CuCl and CuI (E-pCl and E-pI diagrams of copper).
INSERT INTO TableSaucesEspeces (Formule, Masse, Nature, Charge, Etat, PropRedox, Degre, RefRedoxID) VALUES
  ('Cu+', 63.546, 3, 1, 0, 1, 1, 'Cu');

CREATE TABLE TableSaucesComposes (
  IDx INTEGER PRIMARY KEY, Formule TEXT NOT NULL, Placard INTEGER NOT NULL DEFAULT 0,
  Ligne INTEGER NOT NULL DEFAULT 0, Colonne INTEGER NOT NULL DEFAULT 0, NbEsp INTEGER NOT NULL DEFAULT 0,
  EspeceID0 TEXT NOT NULL DEFAULT '', EspeceID1 TEXT NOT NULL DEFAULT '', EspeceID2 TEXT NOT NULL DEFAULT '', EspeceID3 TEXT NOT NULL DEFAULT '',
  EspeceIndice0 INTEGER NOT NULL DEFAULT 0, EspeceIndice1 INTEGER NOT NULL DEFAULT 0,
  EspeceIndice2 INTEGER NOT NULL DEFAULT 0, EspeceIndice3 INTEGER NOT NULL DEFAULT 0,
  EspeceCoeff0 REAL NOT NULL DEFAULT 0, EspeceCoeff1 REAL NOT NULL DEFAULT 0,
  EspeceCoeff2 REAL NOT NULL DEFAULT 0, EspeceCoeff3 REAL NOT NULL DEFAULT 0,
  CoeffH2O REAL NOT NULL DEFAULT 0, MasseMolaire REAL NOT NULL DEFAULT 0, Etat INTEGER NOT NULL DEFAULT 2,
  Cache BOOLEAN NOT NULL DEFAULT 0);

-- EspeceIndice: the H+ a species brings on top of its base form (1 for CH3COOH and (NH4)+).
-- A single ion is also a compound of its own name (H+, OH-, Ag+...), as the titration presets use them.
INSERT INTO TableSaucesComposes (IDx, Formule, Placard, Ligne, Colonne, NbEsp, EspeceID0, EspeceID1, EspeceIndice0, EspeceIndice1, EspeceCoeff0, EspeceCoeff1, MasseMolaire) VALUES
  (1,  'HCl',      0, 0, 0, 2, 'H+',      'Cl-',     0, 0, 1, 1, 36.461),
  (2,  'NaOH',     0, 0, 1, 2, 'Na+',     'OH-',     0, 0, 1, 1, 39.997),
  (3,  'CH3COOH',  0, 0, 2, 1, 'CH3COOH', '',        1, 0, 1, 0, 60.052),
  (4,  'CH3COONa', 0, 0, 3, 2, 'Na+',     'CH3COO-', 0, 0, 1, 1, 82.034),
  (5,  'NH3',      0, 1, 0, 1, 'NH3',     '',        0, 0, 1, 0, 17.031),
  (6,  'NH4Cl',    0, 1, 1, 2, '(NH4)+',  'Cl-',     1, 0, 1, 1, 53.491),
  (7,  'NaCl',     0, 1, 2, 2, 'Na+',     'Cl-',     0, 0, 1, 1, 58.443),
  (8,  'H3PO4',    0, 1, 3, 1, 'H3PO4',   '',        3, 0, 1, 0, 97.994),
  (9,  'AgNO3',    3, 0, 0, 2, 'Ag+',     'NO3-',    0, 0, 1, 1, 169.873),
  (10, 'CuCl2',    3, 0, 1, 2, 'Cu2+',    'Cl-',     0, 0, 1, 2, 134.452),
  (11, 'FeCl2',    3, 0, 2, 2, 'Fe2+',    'Cl-',     0, 0, 1, 2, 126.751),
  (12, 'FeCl3',    3, 0, 3, 2, 'Fe3+',    'Cl-',     0, 0, 1, 3, 162.204),
  (13, 'H+',       1, 0, 0, 1, 'H+',      '',        0, 0, 1, 0, 1.008),
  (14, 'OH-',      1, 0, 1, 1, 'OH-',     '',        0, 0, 1, 0, 17.007),
  (15, '(NH4)+',   1, 0, 2, 1, '(NH4)+',  '',        1, 0, 1, 0, 18.039),
  (16, 'Cl-',      1, 0, 3, 1, 'Cl-',     '',        0, 0, 1, 0, 35.453),
  (17, 'I-',       1, 0, 4, 1, 'I-',      '',        0, 0, 1, 0, 126.904),
  (18, 'Ag+',      1, 0, 5, 1, 'Ag+',     '',        0, 0, 1, 0, 107.868),
  (19, 'Al3+',     1, 0, 6, 1, 'Al3+',    '',        0, 0, 1, 0, 26.982);

-- The species the redox titration presets name; Etat 1: a solid, given in amount.
INSERT INTO TableSaucesComposes (IDx, Formule, Placard, Ligne, Colonne, NbEsp, EspeceID0, EspeceIndice0, EspeceCoeff0, MasseMolaire, Etat) VALUES
  (20, 'Ag',       3, 1, 0, 1, 'Ag',       0, 1, 107.868, 1),
  (21, 'Zn',       3, 1, 1, 1, 'Zn',       0, 1, 65.38,   1),
  (22, 'Cu2+',     3, 1, 2, 1, 'Cu2+',     0, 1, 63.546,  2),
  (23, 'Fe2+',     3, 1, 3, 1, 'Fe2+',     0, 1, 55.845,  2),
  (24, '(MnO4)-',  3, 1, 4, 1, '(MnO4)-',  0, 1, 118.936, 2),
  (25, 'I2',       1, 1, 0, 1, 'I2',       0, 1, 253.809, 2),
  (26, '(IO3)-',   1, 1, 1, 1, '(IO3)-',   0, 1, 174.903, 2),
  (27, '(S2O3)2-', 1, 1, 2, 1, '(S2O3)2-', 0, 1, 112.13,  2);

CREATE TABLE TableSaucesCplx (
  CplxID TEXT NOT NULL, FormuleCation TEXT NOT NULL, FormuleLigand TEXT NOT NULL,
  CoeffCationPcpt INTEGER NOT NULL DEFAULT 0, CoeffLigandPcpt INTEGER NOT NULL DEFAULT 0, PKs REAL NOT NULL DEFAULT 0,
  LogBeta1 REAL NOT NULL DEFAULT 0, LogBeta2 REAL NOT NULL DEFAULT 0, LogBeta3 REAL NOT NULL DEFAULT 0,
  LogBeta4 REAL NOT NULL DEFAULT 0, LogBeta5 REAL NOT NULL DEFAULT 0, LogBeta6 REAL NOT NULL DEFAULT 0,
  AutoPcpt BOOLEAN NOT NULL DEFAULT 0, AutoCplx1 BOOLEAN NOT NULL DEFAULT 0, AutoCplx2 BOOLEAN NOT NULL DEFAULT 0,
  AutoCplx3 BOOLEAN NOT NULL DEFAULT 0, AutoCplx4 BOOLEAN NOT NULL DEFAULT 0, AutoCplx5 BOOLEAN NOT NULL DEFAULT 0,
  AutoCplx6 BOOLEAN NOT NULL DEFAULT 0);

-- CplxID is "cation#ligand"; the hydroxide ligand is written OH-. LogBeta are cumulative.
INSERT INTO TableSaucesCplx (CplxID, FormuleCation, FormuleLigand, CoeffCationPcpt, CoeffLigandPcpt, PKs, LogBeta1, LogBeta2, LogBeta3, LogBeta4, AutoPcpt, AutoCplx1, AutoCplx2, AutoCplx3, AutoCplx4) VALUES
  ('Fe2+#OH-', 'Fe2+', 'OH-', 1, 2, 15.1,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Fe3+#OH-', 'Fe3+', 'OH-', 1, 3, 38.0,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Cu2+#OH-', 'Cu2+', 'OH-', 1, 2, 19.7,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Zn2+#OH-', 'Zn2+', 'OH-', 1, 2, 16.5,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Hg2+#OH-', 'Hg2+', 'OH-', 1, 2, 25.4,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#OH-',  'Ag+',  'OH-', 1, 1, 7.71,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Al3+#OH-', 'Al3+', 'OH-', 1, 3, 32.3,  0,     0,     0,     33.0,  1, 0, 0, 0, 1),
  ('Ce3+#OH-', 'Ce3+', 'OH-', 1, 3, 19.8,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#Cl-',  'Ag+',  'Cl-', 1, 1, 9.75,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#Br-',  'Ag+',  'Br-', 1, 1, 12.3,  0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#I-',   'Ag+',  'I-',  1, 1, 16.08, 0,     0,     0,     0,     1, 0, 0, 0, 0),
  ('Ag+#CN-',  'Ag+',  'CN-', 1, 1, 15.92, 0,     20.48, 0,     0,     1, 0, 1, 0, 0),
  ('Cu2+#NH3', 'Cu2+', 'NH3', 0, 0, 0,     4.13,  7.61,  10.48, 12.59, 0, 1, 1, 1, 1),
  ('Ag+#NH3',  'Ag+',  'NH3', 0, 0, 0,     3.31,  7.22,  0,     0,     0, 1, 1, 0, 0),
  ('Ca2+#Y4-', 'Ca2+', 'Y4-', 0, 0, 0,     10.69, 0,     0,     0,     0, 1, 0, 0, 0),
  ('Ba2+#Y4-', 'Ba2+', 'Y4-', 0, 0, 0,     7.86,  0,     0,     0,     0, 1, 0, 0, 0),
  ('Hg2+#Y4-', 'Hg2+', 'Y4-', 0, 0, 0,     21.8,  0,     0,     0,     0, 1, 0, 0, 0);

INSERT INTO TableSaucesCplx (CplxID, FormuleCation, FormuleLigand, CoeffCationPcpt, CoeffLigandPcpt, PKs, LogBeta2, LogBeta4, AutoPcpt, AutoCplx2, AutoCplx4) VALUES
  ('Mn2+#OH-', 'Mn2+', 'OH-', 1, 2, 12.7,  0,    0,    1, 0, 0),
  ('Cr2+#OH-', 'Cr2+', 'OH-', 1, 2, 15.7,  0,    0,    1, 0, 0),
  ('Cr3+#OH-', 'Cr3+', 'OH-', 1, 3, 30.2,  0,    0,    1, 0, 0),
  ('Bi3+#OH-', 'Bi3+', 'OH-', 1, 3, 30.4,  0,    0,    1, 0, 0),
  ('Cd2+#OH-', 'Cd2+', 'OH-', 1, 2, 14.1,  0,    0,    1, 0, 0),
  ('Co2+#OH-', 'Co2+', 'OH-', 1, 2, 14.8,  0,    0,    1, 0, 0),
  ('Co3+#OH-', 'Co3+', 'OH-', 1, 3, 43.8,  0,    0,    1, 0, 0),
  ('Sn2+#OH-', 'Sn2+', 'OH-', 1, 2, 26.3,  0,    0,    1, 0, 0),
  ('Sn4+#OH-', 'Sn4+', 'OH-', 1, 4, 56.0,  0,    0,    1, 0, 0),
  ('Mg2+#OH-', 'Mg2+', 'OH-', 1, 2, 11.25, 0,    0,    1, 0, 0),
  ('Ni2+#OH-', 'Ni2+', 'OH-', 1, 2, 15.3,  0,    0,    1, 0, 0),
  ('Pb2+#OH-', 'Pb2+', 'OH-', 1, 2, 14.9,  0,    0,    1, 0, 0),
  ('Au3+#OH-', 'Au3+', 'OH-', 1, 3, 44.4,  0,    0,    1, 0, 0),
  ('Au+#CN-',  'Au+',  'CN-', 0, 0, 0,     38.3, 0,    0, 1, 0),
  ('Zn2+#CN-', 'Zn2+', 'CN-', 0, 0, 0,     0,    16.7, 0, 0, 1);

-- CuCl and CuI: pKs 6.73 and 11.96.
INSERT INTO TableSaucesCplx (CplxID, FormuleCation, FormuleLigand, CoeffCationPcpt, CoeffLigandPcpt, PKs, AutoPcpt) VALUES
  ('Cu+#Cl-',  'Cu+',  'Cl-', 1, 1, 6.73,  1),
  ('Cu+#I-',   'Cu+',  'I-',  1, 1, 11.96, 1);

CREATE TABLE TableSaucesSystemesRedox (
  EspeceRefID TEXT NOT NULL, Symbole TEXT NOT NULL, Formule TEXT NOT NULL);

INSERT INTO TableSaucesSystemesRedox (EspeceRefID, Symbole, Formule) VALUES
  ('Ag', 'Ag', 'Ag'),
  ('Al', 'Al', 'Al'),
  ('Ce', 'Ce', 'Ce'),
  ('Cu', 'Cu', 'Cu'),
  ('Fe', 'Fe', 'Fe'),
  ('Hg', 'Hg', 'Hg'),
  ('Zn', 'Zn', 'Zn');

INSERT INTO TableSaucesSystemesRedox (EspeceRefID, Symbole, Formule) VALUES
  ('As', 'As', 'As'), ('Au', 'Au', 'Au'), ('Ba', 'Ba', 'Ba'), ('Bi', 'Bi', 'Bi'), ('Br', 'Br', 'Br'),
  ('C', 'C', 'C'), ('Cd', 'Cd', 'Cd'), ('Cl', 'Cl', 'Cl'), ('Co', 'Co', 'Co'), ('Cr', 'Cr', 'Cr'),
  ('F', 'F', 'F'), ('I', 'I', 'I'), ('Mg', 'Mg', 'Mg'), ('Mn', 'Mn', 'Mn'), ('N', 'N', 'N'),
  ('Ni', 'Ni', 'Ni'), ('Os', 'Os', 'Os'), ('Pb', 'Pb', 'Pb'), ('S', 'S', 'S'), ('Sn', 'Sn', 'Sn');

CREATE TABLE TableSaucesEquationsRedox (
  EquationRedoxID INTEGER PRIMARY KEY, RefRedoxID TEXT NOT NULL, E0 REAL NOT NULL DEFAULT 0,
  FormuleOx TEXT NOT NULL, FormuleRed TEXT NOT NULL, FormuleAutre TEXT NOT NULL DEFAULT '',
  DemiEquation TEXT NOT NULL DEFAULT '', NNernst INTEGER NOT NULL DEFAULT 1,
  CoeffOx REAL NOT NULL DEFAULT 1, CoeffRed REAL NOT NULL DEFAULT 1, CoeffH REAL NOT NULL DEFAULT 0,
  CoeffH2O REAL NOT NULL DEFAULT 0, CoeffH2 REAL NOT NULL DEFAULT 0, CoeffO2 REAL NOT NULL DEFAULT 0,
  CoeffAutre REAL NOT NULL DEFAULT 0, AutoRedox BOOLEAN NOT NULL DEFAULT 1, DataCinRedox BOOLEAN NOT NULL DEFAULT 0,
  LogJ0 REAL NOT NULL DEFAULT -3, EtaOx REAL NOT NULL DEFAULT 0, EtaRed REAL NOT NULL DEFAULT 0,
  CourantDiffusionOx REAL NOT NULL DEFAULT 0, CourantDiffusionRed REAL NOT NULL DEFAULT 0,
  CourantDiffusionAutre REAL NOT NULL DEFAULT 0, Alpha REAL NOT NULL DEFAULT 0.5,
  IntensiteFlade REAL NOT NULL DEFAULT 0, PotentielFlade REAL NOT NULL DEFAULT 0,
  CinetiqueReaction INTEGER NOT NULL DEFAULT 0);

-- Kinetics (CinRedox): overpotentials in V; CourantDiffusionOx limits the oxidation current, CourantDiffusionRed
-- the reduction current (mA/cm2, 0 = no limit, as for a metal that dissolves); CinetiqueReaction 3 = both ways.
-- A couple with another species (CoeffAutre, + when it is consumed on oxidation) stays out of the E-pH and titration lists.
INSERT INTO TableSaucesEquationsRedox (EquationRedoxID, RefRedoxID, E0, FormuleOx, FormuleRed, FormuleAutre, DemiEquation, NNernst, CoeffAutre, AutoRedox, DataCinRedox, LogJ0, EtaOx, EtaRed, CourantDiffusionOx, CourantDiffusionRed, CourantDiffusionAutre, CinetiqueReaction) VALUES
  (1, 'Fe', 0.77,  'Fe3+',  'Fe2+', '',    'Fe3+ + e- = Fe2+',        1, 0, 1, 1, -3, 0,   0,   2, 2, 0, 3),
  (2, 'Fe', -0.44, 'Fe2+',  'Fe',   '',    'Fe2+ + 2e- = Fe',         2, 0, 1, 1, -3, 0.2, 0.4, 0, 2, 0, 3),
  (3, 'Ce', 1.72,  'Ce4+',  'Ce3+', '',    'Ce4+ + e- = Ce3+',        1, 0, 1, 1, -3, 0,   0,   2, 2, 0, 3),
  (4, 'Ag', 0.80,  'Ag+',   'Ag',   '',    'Ag+ + e- = Ag',           1, 0, 1, 1, -3, 0,   0,   0, 2, 0, 3),
  (5, 'Ag', 0.071, 'AgBr',  'Ag',   'Br-', 'AgBr + e- = Ag + Br-',    1, 1, 1, 1, -3, 0,   0,   0, 0, 2, 3),
  (6, 'Cu', 0.34,  'Cu2+',  'Cu',   '',    'Cu2+ + 2e- = Cu',         2, 0, 1, 1, -3, 0.1, 0.1, 0, 2, 0, 3),
  (7, 'Zn', -0.76, 'Zn2+',  'Zn',   '',    'Zn2+ + 2e- = Zn',         2, 0, 1, 1, -3, 0.1, 0.1, 0, 2, 0, 3),
  (8, 'Hg', 0.85,  'Hg2+',  'Hg',   '',    'Hg2+ + 2e- = Hg',         2, 0, 1, 1, -3, 0,   0,   0, 2, 0, 3),
  (9, 'Hg', 0.21,  'HgY2-', 'Hg',   'Y4-', 'HgY2- + 2e- = Hg + Y4-',  2, 1, 1, 1, -3, 0,   0,   0, 2, 2, 3),
  (10,'Al', -1.66, 'Al3+',  'Al',   '',    'Al3+ + 3e- = Al',         3, 0, 1, 1, -3, 0.3, 0.3, 0, 2, 0, 3);

-- CoeffOx, CoeffRed, CoeffH: the half-equation's coefficients, H+ taken on the oxidant's side (negative).
INSERT INTO TableSaucesEquationsRedox (EquationRedoxID, RefRedoxID, E0, FormuleOx, FormuleRed, DemiEquation, NNernst, CoeffOx, CoeffRed, CoeffH) VALUES
  (11, 'Mn',   -1.185, 'Mn2+',      'Mn',       'Mn2+ + 2e- = Mn',                            2,  1, 1, 0),
  (12, 'Mn',   1.224,  'MnO2',      'Mn2+',     'MnO2 + 4H+ + 2e- = Mn2+ + 2H2O',             2,  1, 1, -4),
  (13, 'Mn',   1.679,  '(MnO4)-',   'MnO2',     '(MnO4)- + 4H+ + 3e- = MnO2 + 2H2O',          3,  1, 1, -4),
  (14, 'Mn',   1.507,  '(MnO4)-',   'Mn2+',     '(MnO4)- + 8H+ + 5e- = Mn2+ + 4H2O',          5,  1, 1, -8),
  (15, 'Cr',   -0.913, 'Cr2+',      'Cr',       'Cr2+ + 2e- = Cr',                            2,  1, 1, 0),
  (16, 'Cr',   -0.407, 'Cr3+',      'Cr2+',     'Cr3+ + e- = Cr2+',                           1,  1, 1, 0),
  (17, 'Cr',   1.33,   '(Cr2O7)2-', 'Cr3+',     '(Cr2O7)2- + 14H+ + 6e- = 2Cr3+ + 7H2O',      6,  1, 2, -14),
  (18, 'F',    3.053,  'F2',        'HF',       'F2 + 2H+ + 2e- = 2HF',                       2,  1, 2, -2),
  (19, 'Cl',   1.358,  'Cl2',       'Cl-',      'Cl2 + 2e- = 2Cl-',                           2,  1, 2, 0),
  (20, 'Cl',   1.611,  'HClO',      'Cl2',      '2HClO + 2H+ + 2e- = Cl2 + 2H2O',             2,  2, 1, -2),
  (21, 'Br',   1.066,  'Br2',       'Br-',      'Br2 + 2e- = 2Br-',                           2,  1, 2, 0),
  (22, 'Br',   1.482,  '(BrO3)-',   'Br2',      '2(BrO3)- + 12H+ + 10e- = Br2 + 6H2O',        10, 2, 1, -12),
  (23, 'I',    0.62,   'I2',        'I-',       'I2 + 2e- = 2I-',                             2,  1, 2, 0),
  (24, 'I',    1.19,   '(IO3)-',    'I2',       '2(IO3)- + 12H+ + 10e- = I2 + 6H2O',          10, 2, 1, -12),
  (25, 'N',    0.274,  'N2',        '(NH4)+',   'N2 + 8H+ + 6e- = 2(NH4)+',                   6,  1, 2, -8),
  (26, 'N',    1.246,  'NO3-',      'N2',       '2NO3- + 12H+ + 10e- = N2 + 6H2O',            10, 2, 1, -12),
  (27, 'As',   0.240,  'H3AsO3',    'As',       'H3AsO3 + 3H+ + 3e- = As + 3H2O',             3,  1, 1, -3),
  (28, 'As',   0.560,  'H3AsO4',    'H3AsO3',   'H3AsO4 + 2H+ + 2e- = H3AsO3 + H2O',          2,  1, 1, -2),
  (29, 'Ba',   -2.912, 'Ba2+',      'Ba',       'Ba2+ + 2e- = Ba',                            2,  1, 1, 0),
  (30, 'Bi',   0.308,  'Bi3+',      'Bi',       'Bi3+ + 3e- = Bi',                            3,  1, 1, 0),
  (31, 'Cd',   -0.403, 'Cd2+',      'Cd',       'Cd2+ + 2e- = Cd',                            2,  1, 1, 0),
  (32, 'C',    0.13,   'C',         'CH4',      'C + 4H+ + 4e- = CH4',                        4,  1, 1, -4),
  (33, 'C',    0.23,   'H2CO3',     'C',        'H2CO3 + 4H+ + 4e- = C + 3H2O',               4,  1, 1, -4),
  (34, 'Co',   -0.28,  'Co2+',      'Co',       'Co2+ + 2e- = Co',                            2,  1, 1, 0),
  (35, 'Co',   1.92,   'Co3+',      'Co2+',     'Co3+ + e- = Co2+',                           1,  1, 1, 0),
  (36, 'Sn',   -0.138, 'Sn2+',      'Sn',       'Sn2+ + 2e- = Sn',                            2,  1, 1, 0),
  (37, 'Sn',   0.151,  'Sn4+',      'Sn2+',     'Sn4+ + 2e- = Sn2+',                          2,  1, 1, 0),
  (38, 'Mg',   -2.372, 'Mg2+',      'Mg',       'Mg2+ + 2e- = Mg',                            2,  1, 1, 0),
  (39, 'Ni',   -0.257, 'Ni2+',      'Ni',       'Ni2+ + 2e- = Ni',                            2,  1, 1, 0),
  (40, 'Ni',   1.678,  'NiO2',      'Ni2+',     'NiO2 + 4H+ + 2e- = Ni2+ + 2H2O',             2,  1, 1, -4),
  (41, 'Au',   1.692,  'Au+',       'Au',       'Au+ + e- = Au',                              1,  1, 1, 0),
  (42, 'Au',   1.401,  'Au3+',      'Au+',      'Au3+ + 2e- = Au+',                           2,  1, 1, 0),
  (43, 'Os',   0.838,  'OsO4',      'Os',       'OsO4 + 8H+ + 8e- = Os + 4H2O',               8,  1, 1, -8),
  (44, 'Pb',   -0.126, 'Pb2+',      'Pb',       'Pb2+ + 2e- = Pb',                            2,  1, 1, 0),
  (45, 'Pb',   1.455,  'PbO2',      'Pb2+',     'PbO2 + 4H+ + 2e- = Pb2+ + 2H2O',             2,  1, 1, -4),
  (46, 'S',    0.142,  'S',         'H2S',      'S + 2H+ + 2e- = H2S',                        2,  1, 1, -2),
  (47, 'S',    0.449,  'H2SO3',     'S',        'H2SO3 + 4H+ + 4e- = S + 3H2O',               4,  1, 1, -4),
  (48, 'S',    0.113,  '(HSO4)-',   'H2SO3',    '(HSO4)- + 3H+ + 2e- = H2SO3 + H2O',          2,  1, 1, -3),
  (49, 'S',    0.337,  '(HSO4)-',   'S',        '(HSO4)- + 7H+ + 6e- = S + 4H2O',             6,  1, 1, -7),
  (50, 'S2O3', 0.08,   '(S4O6)2-',  '(S2O3)2-', '(S4O6)2- + 2e- = 2(S2O3)2-',                 2,  1, 2, 0);

-- The copper(I) couples (CRC); Cu2+/Cu (0.34) is their mean.
INSERT INTO TableSaucesEquationsRedox (EquationRedoxID, RefRedoxID, E0, FormuleOx, FormuleRed, DemiEquation, NNernst) VALUES
  (51, 'Cu', 0.153, 'Cu2+', 'Cu+', 'Cu2+ + e- = Cu+', 1),
  (52, 'Cu', 0.521, 'Cu+',  'Cu',  'Cu+ + e- = Cu',   1);

CREATE TABLE TableHBCplx (
  IDx INTEGER PRIMARY KEY AUTOINCREMENT, Ligand TEXT NOT NULL, Metal TEXT NOT NULL,
  LogK1 REAL NOT NULL DEFAULT 0, LogK2 REAL NOT NULL DEFAULT 0, LogK3 REAL NOT NULL DEFAULT 0,
  LogK4 REAL NOT NULL DEFAULT 0, LogK5 REAL NOT NULL DEFAULT 0, LogK6 REAL NOT NULL DEFAULT 0);

-- Stepwise log K.
INSERT INTO TableHBCplx (IDx, Ligand, Metal, LogK1, LogK2, LogK3, LogK4) VALUES
  (1, 'NH3', 'Cu2+', 4.13, 3.48, 2.87, 2.11),
  (2, 'NH3', 'Ag+',  3.31, 3.91, 0,    0);

CREATE TABLE TableHBPcpt (
  IDx INTEGER PRIMARY KEY AUTOINCREMENT, Ligand TEXT NOT NULL, Metal TEXT NOT NULL,
  Formule TEXT NOT NULL, PKs REAL NOT NULL DEFAULT 0);

INSERT INTO TableHBPcpt (IDx, Ligand, Metal, Formule, PKs) VALUES
  (1, 'Cl-', 'Ag+',  'AgCl',    9.75),
  (2, 'OH-', 'Fe2+', 'Fe(OH)2', 15.1),
  (3, 'OH-', 'Fe3+', 'Fe(OH)3', 38.0),
  (4, 'OH-', 'Cu2+', 'Cu(OH)2', 19.7);

-- 009_Cinetique: kinetics studies (TableCinetique) and reaction mechanisms (TableMecanisme), with the
-- columns that ChimPackDB.10.cs reads and writes. GrandeurPhysiqueString, UniteTempsString and
-- UniteTemperatureString hold the texts of GrandeurUtil.GrandeurToString, UniteTempsUtil.ToString and
-- UniteTemperatureUtil.ToString. DataDef: "T#c1#c2..." (one initial concentration per species in the
-- order of the equation, then the catalyst), sets separated by '$'. TemperatureRef in °C, EnergieActivation
-- in kJ/mol, DeltaRH0 in kJ/mol, Capacite in J/K.
CREATE TABLE TableCinetique (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT,
    Titre TEXT, Dossier TEXT, Auteur TEXT,
    EquationReaction TEXT, PhaseString TEXT, Catalyseur TEXT, DataDef TEXT, LoiVitesse TEXT,
    TemperatureRef REAL, EnergieActivation REAL, UniteTemperatureString TEXT, UniteTempsString TEXT,
    K1 REAL, K2 REAL, GrandeurPhysiqueString TEXT, GrandeurEspecesString TEXT, IndiceEspece INTEGER,
    ReactionDosage TEXT, EspeceDosee TEXT, ReactifTitrant TEXT,
    ConcentrationDosante REAL, VolumePrelevement REAL, RapportStoechiometrique REAL,
    DeltaRH0 REAL, Capacite REAL, CacheString TEXT, FlagExercice INTEGER DEFAULT 0, Question TEXT, Reponse TEXT
);

INSERT INTO TableCinetique (Titre, Dossier, Auteur, EquationReaction, PhaseString, Catalyseur, DataDef, LoiVitesse, TemperatureRef, EnergieActivation, UniteTemperatureString, UniteTempsString, K1, K2, GrandeurPhysiqueString, GrandeurEspecesString, IndiceEspece, ReactionDosage, EspeceDosee, ReactifTitrant, ConcentrationDosante, VolumePrelevement, RapportStoechiometrique, DeltaRH0, Capacite, CacheString, FlagExercice, Question, Reponse) VALUES
('Avancement en fonction du temps', 'Cinétique formelle', 'AD', 'A -> B', 'solution', '', '25#1#0', 'k[A]', 25, 100, 'Celcius', 'Seconde', 1, 0, 'Avancement en fonction du temps', '', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Concentrations en fonction du temps', 'Cinétique formelle', 'AD', '2 A -> B', 'solution', '', '25#1#0', 'k[A]^2', 25, 0, 'Celcius', 'Seconde', 1, 0, 'Concentrations des espèces en fonction du temps', '1#1', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Equilibre', 'Cinétique formelle', 'AD', 'A = B', 'solution', '', '25#1#0', 'k1[A] - k2[B]', 25, 0, 'Celcius', 'Seconde', 2, 1, 'Absorbance en fonction du temps', '10#0', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Température du système', 'Cinétique formelle', 'AD', 'A -> B', 'solution', '', '25#0.1#0', 'k[A]', 25, 20, 'Celcius', 'Minute', 1, 0, 'Température en fonction du temps', '', 0, '', '', '', 0.1, 10, 1, -50, 1000, '', 0, '', ''),
('Décomposition de N2O5', 'Etude expérimentale', 'AD', 'N2O5 -> 2 NO2 + 1/2 O2', 'gaz', '', '25#1#0#0', 'k[N2O5]', 25, 103, 'Celcius', 'Seconde', 3.38E-5, 0, 'Pression totale en fonction du temps', '1#1#1', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Saponification de l''acétate d''éthyle', 'Etude expérimentale', 'AD', 'CH3COOEt + HO- -> CH3COO- + EtOH', 'solution', '', '25#0.01#0.01#0#0', 'k[CH3COOEt][HO-]', 25, 47, 'Celcius', 'Seconde', 0.11, 0, 'Conductivité en fonction du temps', '0#19.8#4.09#0', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Hydrolyse du saccharose', 'Etude expérimentale', 'AD', 'Saccharose + H2O -> Glucose + Fructose', 'solution', 'H+', '25#1#1#0#0#4', 'k[Saccharose][Cat]', 25, 108, 'Celcius', 'Minute', 0.01, 0, 'Pouvoir rotatoire en fonction du temps', '22.7#0#9.5#-16.6', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 0, '', ''),
('Temps de demi-réaction', 'Collection', 'AD', 'A -> B', 'solution', '', '25#1#0', 'k[A]', 25, 100, 'Celcius', 'Seconde', 1, 0, 'Avancement en fonction du temps', '', 0, '', '', '', 0.1, 10, 1, 0, 0, '', 1,
 'Déterminer, pour cette réaction A -> B si le temps de demi-réaction est indépendant, proportionnel ou inversement proportionnel à la concentration en A',
 'On vérifie que le temps de demi-réaction est indépendant de la concentration en A (et vaut ln 2 / k)');

-- Copies used by ChimPackDB.Sauvegarde/Restaure/Reinitialise (INSERT INTO ... SELECT * FROM ...).
CREATE TABLE TableCinetique_origine AS SELECT * FROM TableCinetique;
CREATE TABLE TableCinetique_reserve AS SELECT * FROM TableCinetique WHERE 0;

-- Reactions, Constantes (one k per step) and Concentrations (one C0 per species, in order of first
-- appearance) are '#'-separated, as Mecanisme.Set...SousFormeCompilee reads them.
CREATE TABLE TableMecanisme (
    Idx INTEGER PRIMARY KEY AUTOINCREMENT,
    Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 1, Info TEXT, FlagExercice INTEGER DEFAULT 0,
    EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
    Reactions TEXT, Constantes TEXT, Concentrations TEXT, TMax REAL
);

INSERT INTO TableMecanisme (Titre, Dossier, Auteur, Version, Info, FlagExercice, EnonceExercice, ReponseExercice, Cache, Reactions, Constantes, Concentrations, TMax) VALUES
('Réaction élémentaire ordre 1', 'Collection', 'AD', 1, '', 0, '', '', '', 'A -> B', '1', '1#0', 5.0),
('Réaction élémentaire ordre 2', 'Collection', 'AD', 1, '', 0, '', '', '', 'A + B -> C', '1', '1#1#0', 10),
('Réaction inversable', 'Collection', 'AD', 1, '', 0, '', '', '', 'A -> B#B -> A', '1#1', '1#0', 5),
('Réactions successives', 'Collection', 'AD', 1, '', 0, '', '', '', 'A -> B#B -> C', '1#10', '1#0#0', 5),
('Réaction oscillante (modèle de Lotka)', 'Collection', 'AD', 1, '', 0, '', '', '', 'A + X -> 2 X#X + Y -> 2 Y#Y + A -> 2 A', '0.100#0.101#0.100', '2#2#2', 100),
('SN1', 'Collection', 'AD', 1, '', 0, '', '', '', 'RX -> R+ + X-#R+ + X- -> RX#R+ + Nu- -> RNu', '1.000E-002#0.100#10.000', '1.000#0.000#0.000#1.000#0.000', 100),
('Réaction élémentaire ordre 1 (exo)', 'Collection', 'AD', 1, '', 1, 'Déterminer l''ordre de la réaction à partir de l''évolution de [A]', 'Ordre 1 : ln[A] décroît linéairement avec le temps', '', 'A -> B', '1', '1#0', 5.0);

-- 010_Classification: the elements Z = 1 to 111 of the periodic table (TableClassification, read by
-- Classification.ClassificationDB and written by ChimPackDB).
-- Units: Masse g/mol; VolumeMolaire cm3/mol; radii in nm (Rayon_atomique: atomic radius, the covalent
-- radius where no atomic radius is tabulated; Rayon_M1..M4 / P1..P4: ionic radii of the ions of charge
-- -1..-4 / +1..+4); PI (first ionisation energy) and AE (electron affinity) in eV; Electroneg: Pauling;
-- Densite g/cm3 (liquid density at the boiling point for gases); TEb, TFus in °C; Conduc_therm W/(m.K);
-- Cp: specific heat J/(g.K). Etat at 25 °C: solide, liquide, gaz, or radioactif (no stable isotope).
-- NULL where the value is not known.
-- Sources: Blue Obelisk Data Repository (elements.xml, Debian package bodr 10) for masses, configurations,
-- ionisation energies, electron affinities, electronegativities, covalent and van der Waals radii,
-- melting and boiling points and discovery dates; the element table of gperiodic 3.0.3 for atomic and
-- ionic radii, atomic volumes, densities, thermal conductivities and specific heats.
CREATE TABLE IF NOT EXISTS TableClassification (
  IDx INTEGER PRIMARY KEY AUTOINCREMENT,
  Z INTEGER, Symbole TEXT, Nom TEXT, Name TEXT, Configuration TEXT, Decouverte TEXT, Etat TEXT,
  Abondance REAL, Masse REAL, VolumeMolaire REAL, Rayon_atomique REAL, Rayon_covalent REAL, Rayon_vdw REAL,
  Rayon_M4 REAL, Rayon_M3 REAL, Rayon_M2 REAL, Rayon_M1 REAL, Rayon_P4 REAL, Rayon_P3 REAL, Rayon_P2 REAL, Rayon_P1 REAL,
  PI REAL, AE REAL, Electroneg REAL, Densite REAL, TEb REAL, TFus REAL, Conduc_elect REAL, Conduc_therm REAL, Cp REAL,
  Formule TEXT);
INSERT INTO TableClassification (Z,Symbole,Nom,Name,Configuration,Decouverte,Etat,Abondance,Masse,VolumeMolaire,Rayon_atomique,Rayon_covalent,Rayon_vdw,Rayon_M4,Rayon_M3,Rayon_M2,Rayon_M1,Rayon_P4,Rayon_P3,Rayon_P2,Rayon_P1,PI,AE,Electroneg,Densite,TEb,TFus,Conduc_elect,Conduc_therm,Cp,Formule) VALUES
(1,'H','Hydrogène','Hydrogen','1s1','1766','gaz',NULL,1.008,14.1,0.053,0.037,0.12,NULL,NULL,NULL,0.054,NULL,NULL,NULL,NULL,13.5984,0.754204,2.2,0.0708,-252.87,-259.14,NULL,0.1815,14.267,''),
(2,'He','Hélium','Helium','1s2','1895','gaz',NULL,4.002602,31.8,0.028,0.032,0.14,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,24.5874,0.0,NULL,0.147,-268.93,-272.2,NULL,0.152,5.188,''),
(3,'Li','Lithium','Lithium','[He] 2s1','1817','solide',NULL,6.94,13.1,0.145,0.134,0.22,NULL,NULL,NULL,NULL,NULL,NULL,NULL,0.068,5.3917,0.618049,0.98,0.534,1341.85,180.55,NULL,84.8,3.489,''),
(4,'Be','Béryllium','Beryllium','[He] 2s2','1797','solide',NULL,9.012182,5.0,0.112,0.09,0.19,NULL,NULL,NULL,NULL,NULL,NULL,0.035,NULL,9.3227,0.0,1.57,1.848,2969.85,1286.85,NULL,201.0,1.824,''),
(5,'B','Bore','Boron','[He] 2s2 2p1','1808','solide',NULL,10.81,4.6,0.098,0.082,0.18,NULL,NULL,NULL,NULL,NULL,0.023,NULL,NULL,8.298,0.279723,2.04,2.34,4001.85,2091.85,NULL,27.4,1.025,''),
(6,'C','Carbone','Carbon','[He] 2s2 2p2','Antiquité','solide',NULL,12.011,5.3,0.091,0.077,0.17,NULL,NULL,NULL,NULL,0.26,NULL,NULL,NULL,11.2603,1.262118,2.55,2.25,4826.85,3551.85,NULL,1.59,0.711,''),
(7,'N','Azote','Nitrogen','[He] 2s2 2p3','1772','gaz',NULL,14.007,17.3,0.092,0.075,0.16,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,14.5341,-0.07,3.04,0.808,-195.81,-210.0,NULL,0.026,1.042,''),
(8,'O','Oxygène','Oxygen','[He] 2s2 2p4','1774','gaz',NULL,15.999,14.0,0.06,0.073,0.155,NULL,NULL,0.132,NULL,NULL,NULL,NULL,NULL,13.6181,1.461112,3.44,1.149,-182.96,-218.35,NULL,0.027,0.916,''),
(9,'F','Fluor','Fluorine','[He] 2s2 2p5','1886','gaz',NULL,18.998403,17.1,0.071,0.071,0.15,NULL,NULL,NULL,0.133,NULL,NULL,NULL,NULL,17.4228,3.401189,3.98,1.108,-188.15,-219.6,NULL,0.028,0.824,''),
(10,'Ne','Néon','Neon','[He] 2s2 2p6','1898','gaz',NULL,20.1797,16.8,0.058,0.069,0.154,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,21.5645,0.0,NULL,1.204,-246.05,-248.6,NULL,NULL,1.029,''),
(11,'Na','Sodium','Sodium','[Ne] 3s1','1807','solide',NULL,22.989769,23.7,0.19,0.154,0.24,NULL,NULL,NULL,NULL,NULL,NULL,NULL,0.097,5.1391,0.547926,0.93,0.971,882.85,97.85,NULL,142.0,1.222,''),
(12,'Mg','Magnésium','Magnesium','[Ne] 3s2','1808','solide',NULL,24.305,14.0,0.16,0.13,0.22,NULL,NULL,NULL,NULL,NULL,NULL,0.066,NULL,7.6462,0.0,1.31,1.738,1106.85,648.85,NULL,156.0,1.025,''),
(13,'Al','Aluminium','Aluminium','[Ne] 3s2 3p1','1825','solide',NULL,26.981539,10.0,0.143,0.118,0.21,NULL,NULL,NULL,NULL,NULL,0.051,NULL,NULL,5.9858,0.43283,1.61,2.6989,2466.85,660.35,NULL,237.0,0.9,''),
(14,'Si','Silicium','Silicon','[Ne] 3s2 3p2','1823','solide',NULL,28.085,12.1,0.132,0.111,0.21,NULL,NULL,NULL,NULL,0.271,NULL,NULL,NULL,8.1517,1.389521,1.9,2.33,2356.85,1409.85,NULL,149.0,0.703,''),
(15,'P','Phosphore','Phosphorus','[Ne] 3s2 3p3','1669','solide',NULL,30.973762,17.0,0.128,0.106,0.195,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,10.4867,0.7465,2.19,1.82,279.85,44.15,NULL,NULL,0.757,''),
(16,'S','Soufre','Sulfur','[Ne] 3s2 3p4','Antiquité','solide',NULL,32.06,15.5,0.127,0.102,0.18,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,10.36,2.077103,2.58,2.07,444.67,119.05,NULL,0.27,0.732,''),
(17,'Cl','Chlore','Chlorine','[Ne] 3s2 3p5','1774','gaz',NULL,35.45,18.7,0.1,0.099,0.18,NULL,NULL,NULL,0.181,NULL,NULL,NULL,NULL,12.9676,3.612724,3.16,1.56,-33.97,-100.98,NULL,0.009,0.477,''),
(18,'Ar','Argon','Argon','[Ne] 3s2 3p6','1894','gaz',NULL,39.948,24.2,0.098,0.097,0.188,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,15.7596,0.0,NULL,1.4,-185.7,-189.2,NULL,0.0177,0.138,''),
(19,'K','Potassium','Potassium','[Ar] 4s1','1807','solide',NULL,39.0983,45.3,0.235,0.196,0.28,NULL,NULL,NULL,NULL,NULL,NULL,NULL,0.133,4.3407,0.501459,0.82,0.856,759.85,63.65,NULL,79.0,0.753,''),
(20,'Ca','Calcium','Calcium','[Ar] 4s2','1808','solide',NULL,40.078,29.9,0.197,0.174,0.24,NULL,NULL,NULL,NULL,NULL,NULL,0.099,NULL,6.1132,0.02455,1.0,1.55,1483.85,838.85,NULL,NULL,0.653,''),
(21,'Sc','Scandium','Scandium','[Ar] 3d1 4s2','1879','solide',NULL,44.955912,15.0,0.162,0.144,0.23,NULL,NULL,NULL,NULL,NULL,0.0723,NULL,NULL,6.5615,0.188,1.36,2.99,2835.85,1540.85,NULL,15.8,0.556,''),
(22,'Ti','Titane','Titanium','[Ar] 3d2 4s2','1791','solide',NULL,47.867,10.6,0.147,0.136,0.215,NULL,NULL,NULL,NULL,0.068,NULL,0.094,NULL,6.8281,0.084,1.54,4.54,3286.85,1661.85,NULL,21.9,0.523,''),
(23,'V','Vanadium','Vanadium','[Ar] 3d3 4s2','1830','solide',NULL,50.9415,8.35,0.134,0.125,0.205,NULL,NULL,NULL,NULL,NULL,0.007,NULL,NULL,6.7462,0.525,1.63,6.11,3376.85,1889.85,NULL,30.7,0.485,''),
(24,'Cr','Chrome','Chromium','[Ar] 3d5 4s1','1797','solide',NULL,51.9961,7.23,0.13,0.127,0.205,NULL,NULL,NULL,NULL,NULL,0.063,NULL,NULL,6.7665,0.67584,1.66,7.0,2671.85,1856.85,NULL,93.9,0.488,''),
(25,'Mn','Manganèse','Manganese','[Ar] 3d5 4s2','1774','solide',NULL,54.938045,7.39,0.135,0.139,0.205,NULL,NULL,NULL,NULL,NULL,NULL,0.08,NULL,7.434,0.0,1.55,7.21,1961.85,1244.85,NULL,NULL,0.477,''),
(26,'Fe','Fer','Iron','[Ar] 3d6 4s2','Antiquité','solide',NULL,55.845,7.1,0.126,0.125,0.205,NULL,NULL,NULL,NULL,NULL,0.064,0.074,NULL,7.9024,0.151,1.83,7.874,2749.85,1534.85,NULL,80.4,25.14,''),
(27,'Co','Cobalt','Cobalt','[Ar] 3d7 4s2','1737','solide',NULL,58.933195,6.7,0.125,0.126,0.2,NULL,NULL,NULL,NULL,NULL,0.063,0.072,NULL,7.881,0.6633,1.88,8.9,2869.85,1494.85,NULL,100.0,0.456,''),
(28,'Ni','Nickel','Nickel','[Ar] 3d8 4s2','1751','solide',NULL,58.6934,6.6,0.124,0.121,0.2,NULL,NULL,NULL,NULL,NULL,NULL,0.069,NULL,7.6398,1.15716,1.91,8.902,2731.85,1452.85,NULL,90.9,0.443,''),
(29,'Cu','Cuivre','Copper','[Ar] 3d10 4s1','Antiquité','solide',NULL,63.546,7.1,0.128,0.138,0.2,NULL,NULL,NULL,NULL,NULL,NULL,0.072,0.096,7.7264,1.23578,1.9,8.92,2566.85,1083.45,NULL,401.0,0.385,''),
(30,'Zn','Zinc','Zinc','[Ar] 3d10 4s2','1746','solide',NULL,65.38,9.2,0.138,0.131,0.21,NULL,NULL,NULL,NULL,NULL,NULL,0.074,NULL,9.3942,0.0,1.65,7.133,906.85,419.58,NULL,116.0,0.388,''),
(31,'Ga','Gallium','Gallium','[Ar] 3d10 4s2 4p1','1875','solide',NULL,69.723,11.8,0.13,0.126,0.21,NULL,NULL,NULL,NULL,NULL,0.062,NULL,0.081,5.9993,0.41,1.81,5.904,2204.85,29.77,NULL,28.1,0.372,''),
(32,'Ge','Germanium','Germanium','[Ar] 3d10 4s2 4p2','1886','solide',NULL,72.63,13.6,0.1225,0.122,0.21,NULL,NULL,NULL,NULL,0.053,NULL,0.073,NULL,7.8994,1.232712,2.01,5.323,2833.85,938.35,NULL,60.2,0.322,''),
(33,'As','Arsenic','Arsenic','[Ar] 3d10 4s2 4p3','Antiquité','solide',NULL,74.9216,13.1,0.139,0.119,0.205,NULL,0.222,NULL,NULL,NULL,NULL,NULL,NULL,9.7886,0.814,2.18,5.73,602.85,816.85,NULL,NULL,0.328,''),
(34,'Se','Sélénium','Selenium','[Ar] 3d10 4s2 4p4','1817','solide',NULL,78.96,16.5,0.14,0.116,0.19,NULL,NULL,0.191,NULL,NULL,NULL,NULL,NULL,9.7524,2.02067,2.55,4.79,684.85,220.85,NULL,0.52,0.321,''),
(35,'Br','Brome','Bromine','[Ar] 3d10 4s2 4p5','1826','liquide',NULL,79.904,23.5,0.114,0.114,0.19,NULL,NULL,NULL,0.196,NULL,NULL,NULL,NULL,11.8138,3.363588,2.96,3.102,58.7,-7.2,NULL,0.005,0.473,''),
(36,'Kr','Krypton','Krypton','[Ar] 3d10 4s2 4p6','1898','gaz',NULL,83.798,32.2,0.112,0.11,0.202,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,13.9996,0.0,3.0,2.155,-152.3,-157.15,NULL,0.0095,0.247,''),
(37,'Rb','Rubidium','Rubidium','[Kr] 5s1','1861','solide',NULL,85.4678,55.9,0.248,0.211,0.29,NULL,NULL,NULL,NULL,NULL,NULL,NULL,0.147,4.1771,0.485916,0.82,1.532,687.85,39.48,NULL,58.2,0.36,''),
(38,'Sr','Strontium','Strontium','[Kr] 5s2','1790','solide',NULL,87.62,33.7,0.215,0.192,0.255,NULL,NULL,NULL,NULL,NULL,NULL,0.112,NULL,5.6949,0.05206,0.95,2.54,1381.85,768.85,NULL,NULL,0.301,''),
(39,'Y','Yttrium','Yttrium','[Kr] 4d1 5s2','1794','solide',NULL,88.90585,19.8,0.178,0.162,0.24,NULL,NULL,NULL,NULL,NULL,0.0893,NULL,NULL,6.2173,0.307,1.22,4.47,3337.85,1521.85,NULL,NULL,0.284,''),
(40,'Zr','Zirconium','Zirconium','[Kr] 4d2 5s2','1789','solide',NULL,91.224,14.1,0.16,0.148,0.23,NULL,NULL,NULL,NULL,0.079,NULL,NULL,NULL,6.6339,0.426,1.33,6.506,4408.85,1854.85,NULL,22.7,0.281,''),
(41,'Nb','Niobium','Niobium','[Kr] 4d4','1801','solide',NULL,92.90638,10.8,0.146,0.137,0.215,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.7589,0.893,1.6,8.57,4741.85,2468.85,NULL,53.7,0.268,''),
(42,'Mo','Molybdène','Molybdenum','[Kr] 4d5 5s1','1778','solide',NULL,95.96,9.4,0.139,0.145,0.21,NULL,NULL,NULL,NULL,0.07,NULL,NULL,NULL,7.0924,0.7472,2.16,10.22,4638.85,2622.85,NULL,NULL,0.251,''),
(43,'Tc','Technétium','Technetium','[Kr] 4d6 5s1','1937','radioactif',NULL,97.0,8.5,0.136,0.156,0.205,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,7.28,0.55,1.9,11.5,4264.85,2203.85,NULL,50.6,0.243,''),
(44,'Ru','Ruthénium','Ruthenium','[Kr] 4d7 5s1','1844','solide',NULL,101.07,8.3,0.134,0.126,0.205,NULL,NULL,NULL,NULL,0.067,NULL,NULL,NULL,7.3605,1.04638,2.2,12.41,4151.85,2336.85,NULL,117.0,0.238,''),
(45,'Rh','Rhodium','Rhodium','[Kr] 4d8 5s1','1803','solide',NULL,102.9055,8.3,0.134,0.135,0.2,NULL,NULL,NULL,NULL,NULL,0.068,NULL,NULL,7.4589,1.14289,2.28,12.41,3696.85,1962.85,NULL,150.0,0.244,''),
(46,'Pd','Palladium','Palladium','[Kr] 4d10','1803','solide',NULL,106.42,8.9,0.137,0.131,0.205,NULL,NULL,NULL,NULL,0.065,NULL,0.08,NULL,8.3369,0.56214,2.2,12.02,2966.85,1551.85,NULL,71.8,0.244,''),
(47,'Ag','Argent','Silver','[Kr] 4d10 5s1','Antiquité','solide',NULL,107.8682,10.3,0.144,0.153,0.21,NULL,NULL,NULL,NULL,NULL,NULL,0.089,0.126,7.5762,1.30447,1.93,10.5,2162.85,961.95,NULL,429.0,0.237,''),
(48,'Cd','Cadmium','Cadmium','[Kr] 4d10 5s2','1817','solide',NULL,112.411,13.1,0.154,0.148,0.22,NULL,NULL,NULL,NULL,NULL,NULL,0.097,NULL,8.9938,0.0,1.69,8.65,766.85,321.11,NULL,96.9,0.232,''),
(49,'In','Indium','Indium','[Kr] 4d10 5s2 5p1','1863','solide',NULL,114.818,15.7,0.166,0.144,0.22,NULL,NULL,NULL,NULL,NULL,0.081,NULL,NULL,5.7864,0.404,1.78,7.31,2076.85,156.63,NULL,81.8,0.234,''),
(50,'Sn','Étain','Tin','[Kr] 4d10 5s2 5p2','Antiquité','solide',NULL,118.71,16.3,0.162,0.141,0.225,NULL,NULL,NULL,NULL,0.071,NULL,NULL,NULL,7.3439,1.112066,1.96,7.31,2602.85,231.97,NULL,66.8,0.222,''),
(51,'Sb','Antimoine','Antimony','[Kr] 4d10 5s2 5p3','Antiquité','solide',NULL,121.76,18.4,0.159,0.138,0.22,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,8.6084,1.047401,2.05,6.691,1586.85,630.76,NULL,24.43,0.205,''),
(52,'Te','Tellure','Tellurium','[Kr] 4d10 5s2 5p4','1782','solide',NULL,127.6,20.5,0.16,0.135,0.21,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,9.0096,1.970875,2.1,6.24,987.85,449.57,NULL,14.3,0.201,''),
(53,'I','Iode','Iodine','[Kr] 4d10 5s2 5p5','1811','solide',NULL,126.90447,25.7,0.136,0.133,0.21,NULL,NULL,NULL,0.22,NULL,NULL,NULL,NULL,10.4513,3.059038,2.66,4.93,184.35,113.55,NULL,NULL,0.427,''),
(54,'Xe','Xénon','Xenon','[Kr] 4d10 5s2 5p6','1898','gaz',NULL,131.293,42.9,0.131,0.13,0.216,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,12.1298,0.0,2.6,3.52,-108.05,-111.76,NULL,0.0057,0.158,''),
(55,'Cs','Césium','Caesium','[Xe] 6s1','1860','solide',NULL,132.905452,70.0,0.267,0.225,0.3,NULL,NULL,NULL,NULL,NULL,NULL,NULL,0.167,3.8939,0.471626,0.79,1.873,670.85,28.39,NULL,35.9,0.241,''),
(56,'Ba','Baryum','Barium','[Xe] 6s2','1808','solide',NULL,137.327,39.0,0.222,0.198,0.27,NULL,NULL,NULL,NULL,NULL,NULL,0.134,NULL,5.2117,0.14462,0.89,3.5,1804.85,728.85,NULL,NULL,0.192,''),
(57,'La','Lanthane','Lanthanum','[Xe] 5d1 6s2','1839','solide',NULL,138.90547,22.5,0.187,0.169,0.25,NULL,NULL,NULL,NULL,NULL,0.006,NULL,NULL,5.5769,0.47,1.1,6.15,3463.85,917.85,NULL,13.4,0.197,''),
(58,'Ce','Cérium','Cerium','[Xe] 4f1 5d1 6s2','1803','solide',NULL,140.116,21.0,0.181,NULL,0.248,NULL,NULL,NULL,NULL,0.092,0.004,NULL,NULL,5.5387,0.5,1.12,6.757,3441.85,797.85,NULL,11.3,0.205,''),
(59,'Pr','Praséodyme','Praseodymium','[Xe] 4f3 6s2','1885','solide',NULL,140.90765,20.8,0.182,NULL,0.247,NULL,NULL,NULL,NULL,0.09,0.003,NULL,NULL,5.473,0.5,1.13,6.773,3511.85,930.85,NULL,12.5,0.192,''),
(60,'Nd','Néodyme','Neodymium','[Xe] 4f4 6s2','1885','solide',NULL,144.242,20.6,0.182,NULL,0.245,NULL,NULL,NULL,NULL,NULL,0.005,NULL,NULL,5.525,0.5,1.14,7.007,3073.85,1020.85,NULL,NULL,0.205,''),
(61,'Pm','Prométhium','Promethium','[Xe] 4f5 6s2','1945','radioactif',NULL,145.0,19.96,0.183,NULL,0.243,NULL,NULL,NULL,NULL,NULL,0.0979,NULL,NULL,5.582,0.5,NULL,7.2,2999.85,1041.85,NULL,17.9,0.185,''),
(62,'Sm','Samarium','Samarium','[Xe] 4f6 6s2','1879','solide',NULL,150.36,19.9,0.181,NULL,0.242,NULL,NULL,NULL,NULL,NULL,0.0964,NULL,NULL,5.6437,0.5,1.17,7.52,1793.85,1073.85,NULL,NULL,0.18,''),
(63,'Eu','Europium','Europium','[Xe] 4f7 6s2','1901','solide',NULL,151.964,28.9,0.199,NULL,0.24,NULL,NULL,NULL,NULL,NULL,0.095,0.109,NULL,5.6704,0.5,NULL,5.243,1526.85,821.85,NULL,13.9,0.176,''),
(64,'Gd','Gadolinium','Gadolinium','[Xe] 4f7 5d1 6s2','1880','solide',NULL,157.25,19.9,0.179,NULL,0.238,NULL,NULL,NULL,NULL,NULL,0.0938,NULL,NULL,6.1498,0.5,1.2,7.9,3271.85,1311.85,NULL,NULL,0.23,''),
(65,'Tb','Terbium','Terbium','[Xe] 4f9 6s2','1843','solide',NULL,158.92535,19.2,0.18,NULL,0.237,NULL,NULL,NULL,NULL,0.084,0.0923,NULL,NULL,5.8638,0.5,NULL,8.229,3226.85,1355.85,NULL,11.1,0.183,''),
(66,'Dy','Dysprosium','Dysprosium','[Xe] 4f10 6s2','1886','solide',NULL,162.5,19.0,0.18,NULL,0.235,NULL,NULL,NULL,NULL,NULL,0.0908,NULL,NULL,5.9389,0.5,1.22,8.55,2566.85,1411.85,NULL,10.7,0.173,''),
(67,'Ho','Holmium','Holmium','[Xe] 4f11 6s2','1878','solide',NULL,164.93032,18.7,0.179,NULL,0.233,NULL,NULL,NULL,NULL,NULL,0.0894,NULL,NULL,6.0215,0.5,1.23,8.795,2694.85,1473.85,NULL,NULL,0.164,''),
(68,'Er','Erbium','Erbium','[Xe] 4f12 6s2','1843','solide',NULL,167.259,18.4,0.178,NULL,0.232,NULL,NULL,NULL,NULL,NULL,0.0881,NULL,NULL,6.1077,0.5,1.24,9.06,2866.85,1528.85,NULL,NULL,0.168,''),
(69,'Tm','Thulium','Thulium','[Xe] 4f13 6s2','1879','solide',NULL,168.93421,18.1,0.177,NULL,0.23,NULL,NULL,NULL,NULL,NULL,0.087,NULL,NULL,6.1843,0.5,1.25,9.321,1949.85,1544.85,NULL,NULL,0.16,''),
(70,'Yb','Ytterbium','Ytterbium','[Xe] 4f14 6s2','1878','solide',NULL,173.054,24.8,0.194,NULL,0.228,NULL,NULL,NULL,NULL,NULL,0.0858,0.093,NULL,6.2542,0.5,NULL,6.9654,1195.85,818.85,NULL,NULL,0.145,''),
(71,'Lu','Lutécium','Lutetium','[Xe] 4f14 5d1 6s2','1907','solide',NULL,174.9668,17.8,0.175,0.16,0.227,NULL,NULL,NULL,NULL,NULL,0.085,NULL,NULL,5.4259,0.5,1.27,9.8404,3394.85,1662.85,NULL,NULL,0.155,''),
(72,'Hf','Hafnium','Hafnium','[Xe] 4f14 5d2 6s2','1923','solide',NULL,178.49,13.6,0.167,0.15,0.225,NULL,NULL,NULL,NULL,0.078,NULL,NULL,NULL,6.8251,0.0,1.3,13.31,4601.85,2230.85,NULL,23.0,0.146,''),
(73,'Ta','Tantale','Tantalum','[Xe] 4f14 5d3 6s2','1802','solide',NULL,180.94788,10.9,0.149,0.138,0.22,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,7.5496,0.322,1.5,16.65,5456.85,3019.85,NULL,57.5,0.14,''),
(74,'W','Tungstène','Tungsten','[Xe] 4f14 5d4 6s2','1783','solide',NULL,183.84,9.53,0.141,0.146,0.21,NULL,NULL,NULL,NULL,0.07,NULL,NULL,NULL,7.864,0.815,2.36,19.25,5551.85,3421.85,NULL,173.0,0.133,''),
(75,'Re','Rhénium','Rhenium','[Xe] 4f14 5d5 6s2','1925','solide',NULL,186.207,8.85,0.137,0.159,0.205,NULL,NULL,NULL,NULL,0.072,NULL,NULL,NULL,7.8335,0.15,1.9,21.02,5596.85,3181.85,NULL,48.0,0.138,''),
(76,'Os','Osmium','Osmium','[Xe] 4f14 5d6 6s2','1804','solide',NULL,190.23,8.43,0.135,0.128,0.2,NULL,NULL,NULL,NULL,0.088,NULL,NULL,NULL,8.4382,1.0778,2.2,22.57,5026.85,3026.85,NULL,NULL,0.131,''),
(77,'Ir','Iridium','Iridium','[Xe] 4f14 5d7 6s2','1804','solide',NULL,192.217,8.54,0.136,0.137,0.2,NULL,NULL,NULL,NULL,0.068,NULL,NULL,NULL,8.967,1.56436,2.2,22.42,4426.85,2446.85,NULL,147.0,0.133,''),
(78,'Pt','Platine','Platinum','[Xe] 4f14 5d9 6s1','1735','solide',NULL,195.084,9.1,0.139,0.128,0.205,NULL,NULL,NULL,NULL,0.065,NULL,0.08,NULL,8.9588,2.1251,2.28,21.09,3826.85,1768.95,NULL,71.6,0.133,''),
(79,'Au','Or','Gold','[Xe] 4f14 5d10 6s1','Antiquité','solide',NULL,196.966569,10.2,0.144,0.144,0.21,NULL,0.185,NULL,NULL,NULL,0.085,NULL,0.137,9.2255,2.30861,2.54,19.3,2856.85,1064.43,NULL,318.0,0.129,''),
(80,'Hg','Mercure','Mercury','[Xe] 4f14 5d10 6s2','Antiquité','liquide',NULL,200.592,14.8,0.157,0.149,0.205,NULL,NULL,NULL,NULL,NULL,NULL,0.11,0.127,10.4375,0.0,2.0,13.546,356.73,-38.84,NULL,8.3,0.138,''),
(81,'Tl','Thallium','Thallium','[Xe] 4f14 5d10 6s2 6p1','1861','solide',NULL,204.38,17.2,0.171,0.148,0.22,NULL,NULL,NULL,NULL,NULL,0.095,NULL,0.147,6.1082,0.377,1.62,11.85,1472.85,303.85,NULL,46.1,0.128,''),
(82,'Pb','Plomb','Lead','[Xe] 4f14 5d10 6s2 6p2','Antiquité','solide',NULL,207.2,18.3,0.175,0.147,0.23,NULL,NULL,NULL,NULL,0.084,NULL,0.12,NULL,7.4167,0.364,2.33,11.34,1749.85,327.5,NULL,35.3,0.159,''),
(83,'Bi','Bismuth','Bismuth','[Xe] 4f14 5d10 6s2 6p3','Antiquité','solide',NULL,208.9804,21.3,0.17,0.146,0.23,NULL,NULL,NULL,NULL,NULL,0.096,NULL,NULL,7.2855,0.942363,2.02,9.747,1563.85,271.44,NULL,7.9,0.124,''),
(84,'Po','Polonium','Polonium','[Xe] 4f14 5d10 6s2 6p4','1898','radioactif',NULL,209.0,22.7,0.176,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,8.414,1.9,2.0,9.196,NULL,253.85,NULL,NULL,0.125,''),
(85,'At','Astate','Astatine','[Xe] 4f14 5d10 6s2 6p5','1940','radioactif',NULL,210.0,NULL,0.145,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,0.0,2.8,2.2,NULL,336.85,301.85,NULL,NULL,NULL,''),
(86,'Rn','Radon','Radon','[Xe] 4f14 5d10 6s2 6p6','1898','radioactif',NULL,222.0,NULL,0.214,0.145,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,10.7485,0.0,NULL,4.4,-61.75,-71.15,NULL,0.0036,0.094,''),
(87,'Fr','Francium','Francium','[Rn] 7s1','1939','radioactif',NULL,223.0,NULL,NULL,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,0.18,4.0727,NULL,0.7,1.87,676.85,26.85,NULL,NULL,NULL,''),
(88,'Ra','Radium','Radium','[Rn] 7s2','1898','radioactif',NULL,226.0,45.0,NULL,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,0.143,NULL,5.2784,NULL,0.9,5.5,1139.85,699.85,NULL,NULL,0.12,''),
(89,'Ac','Actinium','Actinium','[Rn] 6d1 7s2','1899','radioactif',NULL,227.0,22.54,0.188,NULL,0.2,NULL,NULL,NULL,NULL,NULL,0.118,NULL,NULL,5.17,NULL,1.1,10.07,3196.85,1050.85,NULL,NULL,NULL,''),
(90,'Th','Thorium','Thorium','[Rn] 6d2 7s2','1828','radioactif',NULL,232.03806,19.8,0.18,NULL,0.24,NULL,NULL,NULL,NULL,0.102,NULL,NULL,NULL,6.3067,NULL,1.3,11.78,4786.85,1754.85,NULL,NULL,0.113,''),
(91,'Pa','Protactinium','Protactinium','[Rn] 5f2 6d1 7s2','1917','radioactif',NULL,231.03588,15.0,0.161,NULL,0.2,NULL,NULL,NULL,NULL,NULL,0.113,NULL,NULL,5.89,NULL,1.5,15.37,4026.85,1571.85,NULL,NULL,0.121,''),
(92,'U','Uranium','Uranium','[Rn] 5f3 6d1 7s2','1789','radioactif',NULL,238.02891,12.5,0.138,NULL,0.23,NULL,NULL,NULL,NULL,0.097,NULL,NULL,NULL,6.1941,NULL,1.38,19.05,4133.85,1134.85,NULL,27.5,0.115,''),
(93,'Np','Neptunium','Neptunium','[Rn] 5f4 6d1 7s2','1940','radioactif',NULL,237.0,21.1,0.13,NULL,0.2,NULL,NULL,NULL,NULL,0.095,0.11,NULL,NULL,6.2657,NULL,1.36,20.25,3901.85,638.85,NULL,NULL,NULL,''),
(94,'Pu','Plutonium','Plutonium','[Rn] 5f6 7s2','1940','radioactif',NULL,244.0,NULL,0.151,NULL,0.2,NULL,NULL,NULL,NULL,0.093,0.108,NULL,NULL,6.026,NULL,1.28,19.84,3231.85,639.85,NULL,NULL,NULL,''),
(95,'Am','Américium','Americium','[Rn] 5f7 7s2','1945','radioactif',NULL,243.0,20.8,0.173,NULL,0.2,NULL,NULL,NULL,NULL,0.092,0.107,NULL,NULL,5.9738,NULL,1.3,13.67,2606.85,1175.85,NULL,NULL,NULL,''),
(96,'Cm','Curium','Curium','[Rn] 5f7 6d1 7s2','1944','radioactif',NULL,247.0,18.28,0.299,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,5.9914,NULL,1.3,13.51,3109.85,1346.85,NULL,NULL,NULL,''),
(97,'Bk','Berkélium','Berkelium','[Rn] 5f9 7s2','1949','radioactif',NULL,247.0,NULL,0.297,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.1979,NULL,1.3,13.25,709.85,984.85,NULL,NULL,NULL,''),
(98,'Cf','Californium','Californium','[Rn] 5f10 7s2','1950','radioactif',NULL,251.0,NULL,0.295,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.2817,NULL,1.3,15.1,899.85,898.85,NULL,NULL,NULL,''),
(99,'Es','Einsteinium','Einsteinium','[Rn] 5f11 7s2','1952','radioactif',NULL,252.0,NULL,0.292,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.42,NULL,1.3,13.5,NULL,856.85,NULL,NULL,NULL,''),
(100,'Fm','Fermium','Fermium','[Rn] 5f12 7s2','1953','radioactif',NULL,257.0,NULL,0.29,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.5,NULL,1.3,NULL,NULL,1526.85,NULL,NULL,NULL,''),
(101,'Md','Mendélévium','Mendelevium','[Rn] 5f13 7s2','1955','radioactif',NULL,258.0,NULL,0.287,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.58,NULL,1.3,NULL,NULL,826.85,NULL,NULL,NULL,''),
(102,'No','Nobélium','Nobelium','[Rn] 5f14 7s2','1958','radioactif',NULL,259.0,NULL,0.285,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.65,NULL,1.3,NULL,NULL,826.85,NULL,NULL,NULL,''),
(103,'Lr','Lawrencium','Lawrencium','[Rn] 5f14 7s2 7p1','1961','radioactif',NULL,262.0,NULL,0.282,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,4.9,NULL,NULL,NULL,NULL,1626.85,NULL,NULL,NULL,''),
(104,'Rf','Rutherfordium','Rutherfordium','[Rn] 5f14 6d2 7s2','1964','radioactif',NULL,267.0,NULL,NULL,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,6.0,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,''),
(105,'Db','Dubnium','Dubnium','[Rn] 5f14 6d3 7s2','1967','radioactif',NULL,270.0,NULL,0.139,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,''),
(106,'Sg','Seaborgium','Seaborgium','[Rn] 5f14 6d4 7s2','1974','radioactif',NULL,271.0,NULL,NULL,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,''),
(107,'Bh','Bohrium','Bohrium','[Rn] 5f14 6d5 7s2','1981','radioactif',NULL,270.0,NULL,NULL,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,''),
(108,'Hs','Hassium','Hassium','[Rn] 5f14 6d6 7s2','1984','radioactif',NULL,277.0,NULL,NULL,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,''),
(109,'Mt','Meitnerium','Meitnerium','[Rn] 5f14 6d7 7s2','1982','radioactif',NULL,276.0,NULL,NULL,NULL,0.2,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,''),
(110,'Ds','Darmstadtium','Darmstadtium','[Rn] 5f14 6d9 7s1','1994','radioactif',NULL,281.0,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,''),
(111,'Rg','Roentgenium','Roentgenium','[Rn] 5f14 6d10 7s1','1994','radioactif',NULL,282.0,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,NULL,'');

-- 014_Spectrosopie: the spectra libraries (IR, 1H NMR, UV-visible) and the spectroscopy exercises,
-- with the columns that SpectreIRDB, SpectreRMNDB, SpectreUVDB and ExerciceSpectroDB read and
-- ChimPackDB writes. The built-in spectra and exercises are written by the program's seeding
-- (ChimPackDB.17-19), which empties these tables first: the recorded spectra it reads are the
-- JCAMP-DX files of data/RMN and data/IR (copied to DataSource/RMN and DataSource/IR).
-- Enum columns hold the integer values of TYPE_SPECTRE (UV 0, IR 1, RMN 2), ORIGINE_SPECTRE
-- (NUMERISE 4) and FORMAT_SPECTRE (IMPORT_JDX 4: Data is JCAMP-DX text read by JDXParser.Decompile).
-- Min/Max in ppm (NMR), cm-1 (IR) or nm (UV); Frequence in MHz.

CREATE TABLE IF NOT EXISTS TableSpectresIR (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT, FlagExercice INTEGER DEFAULT 0,
  EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  MolName TEXT, CAS TEXT, TypeSpectre INTEGER, OrigineSpectre INTEGER, FormatSpectre INTEGER,
  Min REAL DEFAULT 0, Max REAL DEFAULT 0, Delta REAL DEFAULT 0, Data BLOB
);

CREATE TABLE IF NOT EXISTS TableSpectresRMN (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT, FlagExercice INTEGER DEFAULT 0,
  EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  MolName TEXT, CAS TEXT, TypeSpectre INTEGER, OrigineSpectre INTEGER, FormatSpectre INTEGER,
  Min REAL DEFAULT 0, Max REAL DEFAULT 0, Delta REAL DEFAULT 0, Data BLOB,
  Frequence REAL DEFAULT 0, Solvant TEXT, Points TEXT
);

CREATE TABLE IF NOT EXISTS TableSpectresUV (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT, FlagExercice INTEGER DEFAULT 0,
  EnonceExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  MolName TEXT, CAS TEXT, TypeSpectre INTEGER, OrigineSpectre INTEGER, FormatSpectre INTEGER,
  Min REAL DEFAULT 0, Max REAL DEFAULT 0, Delta REAL DEFAULT 0, Data BLOB,
  MolEntry TEXT, FormatOrd TEXT, Concentration REAL DEFAULT 0, Conditions TEXT, Couleur TEXT,
  Red INTEGER DEFAULT 0, Green INTEGER DEFAULT 0, Blue INTEGER DEFAULT 0, Multiplicateur REAL DEFAULT 1
);

CREATE TABLE IF NOT EXISTS TableExercicesSpectro (
  Idx INTEGER PRIMARY KEY AUTOINCREMENT,
  Titre TEXT, Dossier TEXT, Auteur TEXT, Version INTEGER DEFAULT 0, Info TEXT,
  EnonceExercice TEXT, InfoExercice TEXT, ReponseExercice TEXT, Cache TEXT,
  CASMol TEXT, SpectreIRName TEXT, SpectreRMNSimuleName TEXT, SpectreRMNExpName TEXT, SpectreUVName TEXT
);

-- 016_Thermo: thermodynamic reference data read by ThermoDB, ThermoDataDB, ThermoNASADB, BigThermoDB,
-- CorpsPurDB, UnifacDB and AzeotropeDB. Energies in J/mol, entropies and Cp in J/(mol.K), T in K.
-- Sources: NBS tables / CRC Handbook (formation data at 298 K), NASA TM-4513 and GRI-Mech 3.0
-- (7-coefficient polynomials stored as CP3..CP7, B1, B2 with CP1 = CP2 = 0), UNIFAC parameters of
-- Hansen et al. 1991 and modified UNIFAC (Dortmund) of Gmehling et al., Antoine constants in mmHg/degC.

-- TableThermo: Ligne and Colonne place the species' button in the 5-column grid (columns 0..4) of its
-- Bac in the equilibrium editor; Ellingham holds the element's diagrams the row belongs to (Fe_O2,
-- Fe_Cl2, ...). Densite g/cm3 (liquid at the boiling point for gases); NBS 1982 / CRC Handbook values.
CREATE TABLE IF NOT EXISTS TableThermo (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Titre TEXT, Atomes TEXT, Bac INTEGER, Ligne INTEGER, Colonne INTEGER, Tabulation INTEGER, DeltaFH0_s REAL, DeltaFG0_s REAL, S0_s REAL, Cp0_s REAL, DeltaFH0_l REAL, DeltaFG0_l REAL, S0_l REAL, Cp0_l REAL, DeltaFH0_g REAL, DeltaFG0_g REAL, S0_g REAL, Cp0_g REAL, DeltaFH0_sol REAL, DeltaFG0_sol REAL, S0_sol REAL, Densite REAL, Tfus REAL, Tvap REAL, Lfus REAL, Lvap REAL, Ellingham TEXT);
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('O2', 'O:2', 0, 0, 3, 8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 205.15, 29.38, 0, 0, 0, 1.105, 54.36, 90.2, 444, 6820, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('N2', 'N:2', 0, 0, 4, 8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 191.61, 29.12, 0, 0, 0, 0.967, 63.15, 77.36, 720, 5570, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('H2', 'H:2', 0, 0, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 130.68, 28.84, 0, 0, 0, 0.0696, 13.99, 20.27, 117, 904, 'H_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('NH3', 'N:1#H:3', 0, 1, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, -45900, -16400, 192.77, 35.06, 0, 0, 0, 0.597, 195.4, 239.8, 5660, 23330, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('NO2', 'N:1#O:2', 0, 1, 1, 8, 0, 0, 0, 0, 0, 0, 0, 0, 33180, 51310, 240.06, 37.2, 0, 0, 0, 1.58, 261.9, 294.3, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('N2O4', 'N:2#O:4', 0, 1, 2, 8, 0, 0, 0, 0, 0, 0, 0, 0, 9160, 97890, 304.29, 77.28, 0, 0, 0, 3.17, 261.9, 294.3, 14650, 38120, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('H2O', 'H:2#O:1', 0, 0, 2, 12, 0, 0, 0, 0, -285830, -237130, 69.95, 75.29, -241826, -228582, 188.83, 33.58, 0, 0, 0, 1.0, 273.15, 373.15, 6010, 40660, 'H_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('C', 'C:1', 0, 1, 3, 2, 0, 0, 5.74, 8.53, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.27, 0, 0, 0, 0, 'C_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CO', 'C:1#O:1', 0, 1, 4, 8, 0, 0, 0, 0, 0, 0, 0, 0, -110530, -137170, 197.67, 29.14, 0, 0, 0, 0.967, 68.1, 81.6, 837, 6040, 'C_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CO2', 'C:1#O:2', 0, 2, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, -393510, -394360, 213.79, 37.13, 0, 0, 0, 1.52, 216.6, 194.7, 9020, 25230, 'C_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Fe', 'Fe:1', 1, 0, 0, 2, 0, 0, 27.28, 25.1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 7.87, 1811, 3134, 13810, 340000, 'Fe_O2#Fe_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('FeO', 'O:1#Fe:1', 1, 0, 1, 2, -272000, -251400, 60.75, 49.92, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.74, 1650, 0, 24000, 0, 'Fe_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Fe3O4', 'O:4#Fe:3', 1, 0, 2, 2, -1118400, -1015400, 146.4, 143.43, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.17, 1870, 0, 138000, 0, 'Fe_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Fe2O3', 'O:3#Fe:2', 1, 0, 3, 2, -824200, -742200, 87.4, 103.85, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.24, 1838, 0, 0, 0, 'Fe_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Cu', 'Cu:1', 1, 1, 3, 2, 0, 0, 33.15, 24.44, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 8.96, 1357.8, 2835, 13260, 300400, 'Cu_O2#Cu_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Cu2O', 'O:1#Cu:2', 1, 1, 4, 2, -168600, -146000, 93.14, 63.64, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.0, 1508, 0, 64800, 0, 'Cu_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CuO', 'O:1#Cu:1', 1, 2, 0, 2, -157300, -129700, 42.63, 42.3, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.31, 1599, 0, 0, 0, 'Cu_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('H', 'H:1', 0, 0, 1, 8, 0, 0, 0, 0, 0, 0, 0, 0, 217965, 203247, 114.713, 20.784, 0, 0, 0, 0, 0, 0, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Cl2', 'Cl:2', 0, 2, 1, 8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 223.066, 33.907, 0, 0, 0, 1.56, 171.6, 239.11, 6400, 20410, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('SO2', 'S:1#O:2', 0, 2, 2, 8, 0, 0, 0, 0, 0, 0, 0, 0, -296830, -300194, 248.22, 39.87, 0, 0, 0, 1.46, 197.6, 263.1, 7400, 24940, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('SO3', 'S:1#O:3', 0, 2, 3, 8, 0, 0, 0, 0, 0, 0, 0, 0, -395720, -371060, 256.76, 50.67, 0, 0, 0, 1.92, 289.8, 318, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('PCl3', 'P:1#Cl:3', 0, 2, 4, 8, 0, 0, 0, 0, 0, 0, 0, 0, -287000, -267800, 311.78, 71.84, 0, 0, 0, 1.574, 161, 349.3, 0, 30500, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('PCl5', 'P:1#Cl:5', 0, 3, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, -374900, -305000, 364.58, 112.8, 0, 0, 0, 2.1, 0, 0, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Si', 'Si:1', 0, 3, 1, 2, 0, 0, 18.83, 20, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.33, 1687, 3538, 50210, 359000, 'Si_O2#Si_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('SiO2', 'Si:1#O:2', 0, 3, 2, 2, -910940, -856640, 41.84, 44.43, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.65, 1983, 0, 9600, 0, 'Si_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('SiCl4', 'Si:1#Cl:4', 0, 3, 3, 12, 0, 0, 0, 0, -687000, -619840, 239.7, 145.31, -657010, -616980, 330.73, 90.25, 0, 0, 0, 1.52, 204.3, 330.8, 7600, 28700, 'Si_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Ge', 'Ge:1', 0, 3, 4, 2, 0, 0, 31.09, 23.347, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.323, 1211.4, 3106, 36940, 334000, 'Ge_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('GeO2', 'Ge:1#O:2', 0, 4, 0, 2, -580000, -521400, 39.7, 52.1, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.25, 1388, 0, 0, 0, 'Ge_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('FeCl2', 'Fe:1#Cl:2', 1, 0, 4, 2, -341790, -302300, 117.95, 76.65, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.16, 950, 0, 43010, 0, 'Fe_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('FeCl3', 'Fe:1#Cl:3', 1, 1, 0, 2, -399490, -334000, 142.3, 96.65, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.9, 577, 0, 43100, 0, 'Fe_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('FeS', 'Fe:1#S:1', 1, 1, 1, 2, -100000, -100400, 60.29, 50.54, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.84, 1461, 0, 32300, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('FeS2', 'Fe:1#S:2', 1, 1, 2, 2, -178200, -166900, 52.93, 62.17, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5, 0, 0, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CuCl', 'Cu:1#Cl:1', 1, 2, 1, 2, -137200, -119860, 86.2, 48.5, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.14, 703, 0, 0, 0, 'Cu_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CuCl2', 'Cu:1#Cl:2', 1, 2, 2, 2, -220100, -175700, 108.07, 71.88, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.4, 771, 0, 0, 0, 'Cu_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Zn', 'Zn:1', 1, 2, 3, 2, 0, 0, 41.63, 25.4, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 7.14, 692.68, 1180, 7068, 115300, 'Zn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('ZnO', 'Zn:1#O:1', 1, 2, 4, 2, -348280, -318300, 43.64, 40.25, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.61, 2247, 0, 0, 0, 'Zn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('ZnS', 'Zn:1#S:1', 1, 3, 0, 2, -205980, -201290, 57.7, 46, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.1, 0, 0, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Al', 'Al:1', 1, 3, 1, 2, 0, 0, 28.33, 24.35, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.7, 933.47, 2792, 10710, 294000, 'Al_O2#Al_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Al2O3', 'Al:2#O:3', 1, 3, 2, 2, -1675700, -1582300, 50.92, 79.04, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.99, 2327, 0, 111100, 0, 'Al_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('AlCl3', 'Al:1#Cl:3', 1, 3, 3, 2, -704200, -628800, 110.67, 91.84, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.48, 0, 0, 0, 0, 'Al_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Ag', 'Ag:1', 1, 3, 4, 2, 0, 0, 42.55, 25.351, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 10.5, 1234.93, 2435, 11280, 250580, 'Ag_O2#Ag_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Ag2O', 'Ag:2#O:1', 1, 4, 0, 2, -31050, -11200, 121.3, 65.86, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 7.2, 0, 0, 0, 0, 'Ag_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('AgCl', 'Ag:1#Cl:1', 1, 4, 1, 2, -127068, -109789, 96.2, 50.79, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.56, 728, 0, 13200, 0, 'Ag_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Au', 'Au:1', 1, 4, 2, 2, 0, 0, 47.4, 25.418, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 19.3, 1337.33, 3129, 12720, 324000, 'Au_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Au2O3', 'Au:2#O:3', 1, 4, 3, 2, 80800, 163300, 125, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 'Au_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Ba', 'Ba:1', 1, 4, 4, 2, 0, 0, 62.8, 28.07, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.62, 1000, 2170, 7120, 140300, 'Ba_O2#Ba_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('BaO', 'Ba:1#O:1', 1, 5, 0, 2, -553500, -525100, 70.42, 47.78, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.72, 2246, 0, 46000, 0, 'Ba_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('BaCl2', 'Ba:1#Cl:2', 1, 5, 1, 2, -858600, -810400, 123.68, 75.14, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.856, 1235, 0, 15850, 0, 'Ba_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CaO', 'Ca:1#O:1', 1, 5, 2, 2, -635090, -604030, 39.75, 42.8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.34, 2886, 0, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CaCO3', 'Ca:1#C:1#O:3', 1, 5, 3, 2, -1206920, -1128790, 92.9, 81.88, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.71, 0, 0, 0, 0, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Cd', 'Cd:1', 1, 5, 4, 2, 0, 0, 51.76, 25.98, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 8.69, 594.22, 1040, 6210, 99870, 'Cd_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CdO', 'Cd:1#O:1', 1, 6, 0, 2, -258200, -228400, 54.8, 43.43, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 8.15, 0, 0, 0, 0, 'Cd_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Co', 'Co:1', 1, 6, 1, 2, 0, 0, 30.04, 24.81, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 8.86, 1768, 3200, 16060, 376500, 'Co_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CoO', 'Co:1#O:1', 1, 6, 2, 2, -237940, -214200, 52.97, 55.23, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.44, 2103, 0, 0, 0, 'Co_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Co3O4', 'Co:3#O:4', 1, 6, 3, 2, -891000, -774000, 102.5, 123.4, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.11, 0, 0, 0, 0, 'Co_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Hg', 'Hg:1', 1, 6, 4, 4, 0, 0, 0, 0, 0, 0, 76.02, 27.983, 0, 0, 0, 0, 0, 0, 0, 13.534, 234.32, 629.88, 2290, 59110, 'Hg_O2#Hg_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('HgO', 'Hg:1#O:1', 1, 7, 0, 2, -90830, -58539, 70.29, 44.06, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 11.14, 0, 0, 0, 0, 'Hg_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Hg2Cl2', 'Hg:2#Cl:2', 1, 7, 1, 2, -265220, -210745, 192.5, 102, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 7.15, 0, 0, 0, 0, 'Hg_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('HgCl2', 'Hg:1#Cl:2', 1, 7, 2, 2, -224300, -178600, 146, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.6, 550, 577, 19410, 58900, 'Hg_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Mg', 'Mg:1', 1, 7, 3, 2, 0, 0, 32.68, 24.89, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 1.74, 923, 1363, 8480, 128000, 'Mg_O2#Mg_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('MgO', 'Mg:1#O:1', 1, 7, 4, 2, -601700, -569430, 26.94, 37.15, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.6, 3098, 0, 77000, 0, 'Mg_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('MgCl2', 'Mg:1#Cl:2', 1, 8, 0, 2, -641320, -591790, 89.62, 71.38, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.325, 987, 0, 43100, 0, 'Mg_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Mn', 'Mn:1', 1, 8, 1, 2, 0, 0, 32.01, 26.32, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 7.21, 1519, 2334, 12910, 221000, 'Mn_O2#Mn_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('MnO', 'Mn:1#O:1', 1, 8, 2, 2, -385220, -362900, 59.71, 45.44, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.37, 2115, 0, 54400, 0, 'Mn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Mn3O4', 'Mn:3#O:4', 1, 8, 3, 2, -1387800, -1283200, 155.6, 139.66, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.86, 1840, 0, 0, 0, 'Mn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Mn2O3', 'Mn:2#O:3', 1, 8, 4, 2, -959000, -881100, 110.5, 107.65, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.5, 0, 0, 0, 0, 'Mn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('MnO2', 'Mn:1#O:2', 1, 9, 0, 2, -520030, -465140, 53.05, 54.14, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.03, 0, 0, 0, 0, 'Mn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('MnCl2', 'Mn:1#Cl:2', 1, 9, 1, 2, -481290, -440500, 118.24, 72.93, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.977, 923, 0, 37600, 0, 'Mn_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Ni', 'Ni:1', 1, 9, 2, 2, 0, 0, 29.87, 26.07, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 8.9, 1728, 3186, 17480, 377500, 'Ni_O2#Ni_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('NiO', 'Ni:1#O:1', 1, 9, 3, 2, -239700, -211700, 37.99, 44.31, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.67, 2228, 0, 0, 0, 'Ni_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('NiCl2', 'Ni:1#Cl:2', 1, 9, 4, 2, -305332, -259032, 97.65, 71.67, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.55, 1303, 0, 0, 0, 'Ni_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Pb', 'Pb:1', 1, 10, 0, 2, 0, 0, 64.81, 26.44, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 11.3, 600.61, 2022, 4774, 179500, 'Pb_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('PbO', 'Pb:1#O:1', 1, 10, 1, 2, -218990, -188930, 66.5, 45.81, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 9.53, 1161, 0, 25500, 0, 'Pb_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Pb3O4', 'Pb:3#O:4', 1, 10, 2, 2, -718400, -601200, 211.3, 146.9, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 8.92, 0, 0, 0, 0, 'Pb_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('PbO2', 'Pb:1#O:2', 1, 10, 3, 2, -277400, -217330, 68.6, 64.64, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 9.64, 0, 0, 0, 0, 'Pb_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Sn', 'Sn:1', 1, 10, 4, 2, 0, 0, 51.55, 26.99, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 7.287, 505.08, 2875, 7173, 296100, 'Sn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('SnO', 'Sn:1#O:1', 1, 11, 0, 2, -285800, -256900, 56.5, 44.31, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.45, 0, 0, 0, 0, 'Sn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('SnO2', 'Sn:1#O:2', 1, 11, 1, 2, -580700, -519600, 52.3, 52.59, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.85, 1903, 0, 0, 0, 'Sn_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Ti', 'Ti:1', 1, 11, 2, 2, 0, 0, 30.63, 25.02, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.51, 1941, 3560, 14150, 425000, 'Ti_O2#Ti_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('TiO', 'Ti:1#O:1', 1, 11, 3, 2, -519700, -495000, 50, 39.96, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.95, 2023, 0, 0, 0, 'Ti_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Ti2O3', 'Ti:2#O:3', 1, 11, 4, 2, -1520900, -1434200, 78.78, 97.35, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.49, 2115, 0, 0, 0, 'Ti_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('TiO2', 'Ti:1#O:2', 1, 12, 0, 2, -944700, -889500, 50.33, 55.02, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 4.23, 2116, 0, 0, 0, 'Ti_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('TiCl2', 'Ti:1#Cl:2', 1, 12, 1, 2, -513800, -464400, 87.4, 69.8, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 3.13, 0, 0, 0, 0, 'Ti_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('TiCl3', 'Ti:1#Cl:3', 1, 12, 2, 2, -720900, -653500, 139.7, 97.2, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 2.64, 0, 0, 0, 0, 'Ti_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('TiCl4', 'Ti:1#Cl:4', 1, 12, 3, 12, 0, 0, 0, 0, -804200, -737200, 252.34, 145.2, -763200, -726700, 354.9, 95.4, 0, 0, 0, 1.73, 249, 409.6, 9970, 36200, 'Ti_Cl2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('Zr', 'Zr:1', 1, 12, 4, 2, 0, 0, 38.99, 25.36, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 6.52, 2128, 4682, 21000, 573200, 'Zr_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('ZrO2', 'Zr:1#O:2', 1, 13, 0, 2, -1100560, -1042790, 50.38, 56.19, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 0, 5.68, 2988, 0, 87000, 0, 'Zr_O2');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('CH4', 'C:1#H:4', 3, 0, 0, 8, 0, 0, 0, 0, 0, 0, 0, 0, -74810, -50720, 186.264, 35.309, 0, 0, 0, 0.423, 90.7, 111.7, 940, 8190, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('C2H6', 'C:2#H:6', 3, 0, 1, 8, 0, 0, 0, 0, 0, 0, 0, 0, -84680, -32820, 229.6, 52.63, 0, 0, 0, 0.544, 90.35, 184.6, 2860, 14690, '');
INSERT INTO TableThermo (Titre, Atomes, Bac, Ligne, Colonne, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, DeltaFH0_sol, DeltaFG0_sol, S0_sol, Densite, Tfus, Tvap, Lfus, Lvap, Ellingham) VALUES ('C2H4', 'C:2#H:4', 3, 0, 2, 8, 0, 0, 0, 0, 0, 0, 0, 0, 52260, 68150, 219.56, 43.56, 0, 0, 0, 0.568, 104, 169.4, 3350, 13530, '');

CREATE TABLE IF NOT EXISTS TableThermoNASA (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Info TEXT, Atomes TEXT, Hf298 REAL, DeltaH0 REAL, TMin_1 REAL, TMax_1 REAL, CP1_1 REAL, CP2_1 REAL, CP3_1 REAL, CP4_1 REAL, CP5_1 REAL, CP6_1 REAL, CP7_1 REAL, B1_1 REAL, B2_1 REAL, TMin_2 REAL, TMax_2 REAL, CP1_2 REAL, CP2_2 REAL, CP3_2 REAL, CP4_2 REAL, CP5_2 REAL, CP6_2 REAL, CP7_2 REAL, B1_2 REAL, B2_2 REAL, Masse REAL, VMolaire REAL, Etat TEXT);
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('O2', 'NASA TM-4513 / GRI-Mech 3.0', 'O:2', -0.0, 8680.0, 1000.0, 3500.0, 0.0, 0.0, 3.28253784, 0.00148308754, -7.57966669e-07, 2.09470555e-10, -2.16717794e-14, -1088.45772, 5.45323129, 200.0, 1000.0, 0.0, 0.0, 3.78245636, -0.00299673416, 9.84730201e-06, -9.68129509e-09, 3.24372837e-12, -1063.94356, 3.65767573, 31.999, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('H2', 'NASA TM-4513 / GRI-Mech 3.0', 'H:2', 0.0, 8468.0, 1000.0, 3500.0, 0.0, 0.0, 3.3372792, -4.94024731e-05, 4.99456778e-07, -1.79566394e-10, 2.00255376e-14, -950.158922, -3.20502331, 200.0, 1000.0, 0.0, 0.0, 2.34433112, 0.00798052075, -1.9478151e-05, 2.01572094e-08, -7.37611761e-12, -917.935173, 0.683010238, 2.016, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('H2O', 'NASA TM-4513 / GRI-Mech 3.0', 'H:2#O:1', -241826.0, 9904.0, 1000.0, 3500.0, 0.0, 0.0, 3.03399249, 0.00217691804, -1.64072518e-07, -9.7041987e-11, 1.68200992e-14, -30004.2971, 4.9667701, 200.0, 1000.0, 0.0, 0.0, 4.19864056, -0.0020364341, 6.52040211e-06, -5.48797062e-09, 1.77197817e-12, -30293.7267, -0.849032208, 18.015, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('CO', 'NASA TM-4513 / GRI-Mech 3.0', 'C:1#O:1', -110530.0, 8671.0, 1000.0, 3500.0, 0.0, 0.0, 2.71518561, 0.00206252743, -9.98825771e-07, 2.30053008e-10, -2.03647716e-14, -14151.8724, 7.81868772, 200.0, 1000.0, 0.0, 0.0, 3.57953347, -0.00061035368, 1.01681433e-06, 9.07005884e-10, -9.04424499e-13, -14344.086, 3.50840928, 28.01, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('CO2', 'NASA TM-4513 / GRI-Mech 3.0', 'C:1#O:2', -393510.0, 9364.0, 1000.0, 3500.0, 0.0, 0.0, 3.85746029, 0.00441437026, -2.21481404e-06, 5.23490188e-10, -4.72084164e-14, -48759.166, 2.27163806, 200.0, 1000.0, 0.0, 0.0, 2.35677352, 0.00898459677, -7.12356269e-06, 2.45919022e-09, -1.43699548e-13, -48371.9697, 9.90105222, 44.01, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('C(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'C:1', 0.0, 1051.0, 1000.0, 5000.0, 0.0, 0.0, 1.45571829, 0.00171702216, -6.97562786e-07, 1.35277032e-10, -9.67590652e-15, -695.138814, -8.52583033, 200.0, 1000.0, 0.0, 0.0, -0.310872072, 0.00440353686, 1.90394118e-06, -6.38546966e-09, 2.98964248e-12, -108.650794, 1.11382953, 12.011, 5.3, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('Fe(a)', 'NASA TM-4513 / GRI-Mech 3.0', 'Fe:1', 0.0, 4507.0, 1000.0, 1042.0, 0.0, 0.0, 4690.80173, -9.90659991, 0.00269427446, 5.54445321e-06, -3.01659823e-09, -1415475.86, -24929.4387, 200.0, 1000.0, 0.0, 0.0, 2.41337476, -0.00157780744, 2.14701339e-05, -3.80171438e-08, 2.20426984e-11, -774.380998, -10.6560296, 55.845, 7.09, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('FeO(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:1#Fe:1', -272044.0, 0.0, 1000.0, 1650.0, 0.0, 0.0, 5.8316489, 0.0014275156, -9.3208143e-08, -6.5997763e-12, -2.2512143e-14, -34566.902, -26.44699, 300.0, 1000.0, 0.0, 0.0, 5.3195475, 0.0022096591, 1.0721775e-06, -2.7929729e-09, 1.3320733e-12, -34407.165, -23.686034, 71.844, 12.0, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('Fe2O3(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:3#Fe:2', -824248.0, 0.0, 1000.0, 2500.0, 0.0, 0.0, 40.49753, -0.046131596, 3.1826406e-05, -8.9226331e-09, 8.4655417e-13, -113176.27, -216.35088, 300.0, 1000.0, 0.0, 0.0, -7.7037843, 0.13647471, -0.00032905655, 3.8150478e-07, -1.6310285e-10, -100800.76, 25.292085, 159.688, 30.3, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('Fe3O4(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:4#Fe:3', -1118383.0, 0.0, 1000.0, 5000.0, 0.0, 0.0, 24.13372, 4.1592226e-05, -2.6331492e-08, 6.6035094e-12, -5.692468e-16, -141210.52, -120.06412, 300.0, 1000.0, 0.0, 0.0, 36.198148, -0.17437976, 0.00052475673, -5.4238219e-07, 1.7996202e-10, -141387.3, -155.56683, 231.533, 44.5, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('Cu(cr)', 'NASA TM-4513 / GRI-Mech 3.0', 'Cu:1', 0.0, 5004.0, 1000.0, 1358.0, 0.0, 0.0, 3.4200891, -0.00161201394, 3.05145917e-06, -2.11162788e-09, 6.99858397e-13, -990.295636, -15.1932294, 200.0, 1000.0, 0.0, 0.0, 1.76672074, 0.00734699432, -1.5471296e-05, 1.50539591e-08, -5.24861335e-12, -743.882087, -7.70454044, 63.546, 7.11, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('Cu2O(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:1#Cu:2', -170707.0, 0.0, 1000.0, 1516.72, 0.0, 0.0, 14.755641, -0.015876657, 1.4971193e-05, -4.4840264e-09, 4.0556005e-13, -25065.068, -70.541877, 300.0, 1000.0, 0.0, 0.0, 3.3832466, 0.022954176, -3.9542304e-05, 3.4020401e-08, -1.1043809e-11, -22273.157, -13.530713, 143.091, 23.9, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('CuO(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:1#Cu:1', -156063.0, 0.0, 1000.0, 2000.0, 0.0, 0.0, 5.0258124, 0.0025424077, -1.3768294e-06, 5.3492831e-10, -7.9664281e-14, -20433.281, -24.376695, 300.0, 1000.0, 0.0, 0.0, 0.88403866, 0.024158852, -4.3894142e-05, 3.7586181e-08, -1.2088275e-11, -19788.382, -5.472388, 79.545, 12.2, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('CH4', 'NASA TM-4513', 'C:1#H:4', -74600.0, 0.0, 1000.0, 6000.0, 0.0, 0.0, 1.63552643, 0.0100842795, -3.36916254e-06, 5.34958667e-10, -3.15518833e-14, -10005.6455, 9.99313326, 200.0, 1000.0, 0.0, 0.0, 5.14987613, -0.0136709788, 4.91800599e-05, -4.84743026e-08, 1.66693956e-11, -10246.6476, -4.64130376, 16.043, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('C4H10,n-butane', 'NASA TM-4513', 'C:4#H:10', -125789.0, 0.0, 1000.0, 6000.0, 0.0, 0.0, 9.44535834, 0.0257858073, -9.23619122e-06, 1.48632755e-09, -8.87897158e-14, -20138.2165, -26.3470076, 200.0, 1000.0, 0.0, 0.0, 6.14746806, 0.000155947389, 9.67913517e-05, -1.2548391e-07, 4.97816555e-11, -17599.4402, -1.09409879, 58.123, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('C4H8,1-butene', 'NASA TM-4513', 'C:4#H:8', -540.0, 0.0, 1000.0, 6000.0, 0.0, 0.0, 8.02147991, 0.0226010707, -8.31284033e-06, 1.37803072e-09, -8.42175459e-14, -4308.52153, -17.1170697, 200.0, 1000.0, 0.0, 0.0, 4.42674073, 0.00663946249, 6.80652815e-05, -9.28753562e-08, 3.73473949e-11, -2115.32796, 7.5469486, 56.107, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('C4H8,cis2-buten', 'NASA TM-4513', 'C:4#H:8', -7400.0, 0.0, 1000.0, 6000.0, 0.0, 0.0, 7.08335025, 0.023498243, -8.64483079e-06, 1.43160107e-09, -8.73762642e-14, -4923.20266, -12.8709317, 200.0, 1000.0, 0.0, 0.0, 5.44417817, -0.00520451694, 9.62906577e-05, -1.20068814e-07, 4.68194825e-11, -2917.41472, 3.46050733, 56.107, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('C4H8,tr2-butene', 'NASA TM-4513', 'C:4#H:8', -11000.0, 0.0, 1000.0, 6000.0, 0.0, 0.0, 7.6251467, 0.0230451042, -8.49424864e-06, 1.41152554e-09, -8.64751757e-14, -5401.02815, -16.198708, 200.0, 1000.0, 0.0, 0.0, 5.57278967, 0.00376541017, 6.52226708e-05, -8.30909522e-08, 3.20311342e-11, -3579.03301, 0.537796708, 56.107, 0.0, 'G');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('CaO(s)', 'NASA TM-4513', 'Ca:1#O:1', -635090.0, 0.0, 1000.0, 3200.0, 0.0, 0.0, 5.6557517, 0.0010165439, -2.5576899e-07, 5.4514395e-11, -4.257995e-15, -78238.381, -28.223372, 300.0, 1000.0, 0.0, 0.0, 1.6937688, 0.018149663, -2.8372609e-05, 2.0513539e-08, -5.5175768e-12, -77482.769, -9.3710081, 56.077, 16.8, 'S');
INSERT INTO TableThermoNASA (Name, Info, Atomes, Hf298, DeltaH0, TMin_1, TMax_1, CP1_1, CP2_1, CP3_1, CP4_1, CP5_1, CP6_1, CP7_1, B1_1, B2_1, TMin_2, TMax_2, CP1_2, CP2_2, CP3_2, CP4_2, CP5_2, CP6_2, CP7_2, B1_2, B2_2, Masse, VMolaire, Etat) VALUES ('CaCO3(s)', 'NASA TM-4513', 'Ca:1#C:1#O:3', -1206914.0, 0.0, 1000.0, 1200.0, 0.0, 0.0, 14.4388162, -0.00139777807, 2.04333103e-06, 0.0, 0.0, -150400.71, -72.8445489, 298.15, 1000.0, 0.0, 0.0, -1.76968953, 0.0618884685, -8.82380139e-05, 4.61909015e-08, -2.9872974e-12, -146691.812, 6.32412532, 100.087, 36.9, 'S');

CREATE TABLE IF NOT EXISTS TableThermoData (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Name TEXT, Info TEXT, Atomes TEXT, Hf298 REAL, DeltaH0 REAL, Masse REAL, EtatStr TEXT);
CREATE TABLE IF NOT EXISTS TableThermoDataEntry (Idx INTEGER PRIMARY KEY AUTOINCREMENT, ThermoDataIdx INTEGER, TMin REAL, TMax REAL, CP1 REAL, CP2 REAL, CP3 REAL, CP4 REAL, CP5 REAL, CP6 REAL, CP7 REAL, B1 REAL, B2 REAL);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (1, 'O2', 'NASA TM-4513 / GRI-Mech 3.0', 'O:2', -0.0, 8680.0, 31.999, 'G');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (1, 200.0, 1000.0, 0.0, 0.0, 3.78245636, -0.00299673416, 9.84730201e-06, -9.68129509e-09, 3.24372837e-12, -1063.94356, 3.65767573);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (1, 1000.0, 3500.0, 0.0, 0.0, 3.28253784, 0.00148308754, -7.57966669e-07, 2.09470555e-10, -2.16717794e-14, -1088.45772, 5.45323129);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (2, 'H2', 'NASA TM-4513 / GRI-Mech 3.0', 'H:2', 0.0, 8468.0, 2.016, 'G');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (2, 200.0, 1000.0, 0.0, 0.0, 2.34433112, 0.00798052075, -1.9478151e-05, 2.01572094e-08, -7.37611761e-12, -917.935173, 0.683010238);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (2, 1000.0, 3500.0, 0.0, 0.0, 3.3372792, -4.94024731e-05, 4.99456778e-07, -1.79566394e-10, 2.00255376e-14, -950.158922, -3.20502331);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (3, 'H2O', 'NASA TM-4513 / GRI-Mech 3.0', 'H:2#O:1', -241826.0, 9904.0, 18.015, 'G');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (3, 200.0, 1000.0, 0.0, 0.0, 4.19864056, -0.0020364341, 6.52040211e-06, -5.48797062e-09, 1.77197817e-12, -30293.7267, -0.849032208);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (3, 1000.0, 3500.0, 0.0, 0.0, 3.03399249, 0.00217691804, -1.64072518e-07, -9.7041987e-11, 1.68200992e-14, -30004.2971, 4.9667701);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (4, 'CO', 'NASA TM-4513 / GRI-Mech 3.0', 'C:1#O:1', -110530.0, 8671.0, 28.01, 'G');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (4, 200.0, 1000.0, 0.0, 0.0, 3.57953347, -0.00061035368, 1.01681433e-06, 9.07005884e-10, -9.04424499e-13, -14344.086, 3.50840928);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (4, 1000.0, 3500.0, 0.0, 0.0, 2.71518561, 0.00206252743, -9.98825771e-07, 2.30053008e-10, -2.03647716e-14, -14151.8724, 7.81868772);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (5, 'CO2', 'NASA TM-4513 / GRI-Mech 3.0', 'C:1#O:2', -393510.0, 9364.0, 44.01, 'G');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (5, 200.0, 1000.0, 0.0, 0.0, 2.35677352, 0.00898459677, -7.12356269e-06, 2.45919022e-09, -1.43699548e-13, -48371.9697, 9.90105222);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (5, 1000.0, 3500.0, 0.0, 0.0, 3.85746029, 0.00441437026, -2.21481404e-06, 5.23490188e-10, -4.72084164e-14, -48759.166, 2.27163806);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (6, 'C(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'C:1', 0.0, 1051.0, 12.011, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (6, 200.0, 1000.0, 0.0, 0.0, -0.310872072, 0.00440353686, 1.90394118e-06, -6.38546966e-09, 2.98964248e-12, -108.650794, 1.11382953);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (6, 1000.0, 5000.0, 0.0, 0.0, 1.45571829, 0.00171702216, -6.97562786e-07, 1.35277032e-10, -9.67590652e-15, -695.138814, -8.52583033);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (7, 'Fe(a)', 'NASA TM-4513 / GRI-Mech 3.0', 'Fe:1', 0.0, 4507.0, 55.845, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (7, 200.0, 1000.0, 0.0, 0.0, 2.41337476, -0.00157780744, 2.14701339e-05, -3.80171438e-08, 2.20426984e-11, -774.380998, -10.6560296);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (7, 1000.0, 1042.0, 0.0, 0.0, 4690.80173, -9.90659991, 0.00269427446, 5.54445321e-06, -3.01659823e-09, -1415475.86, -24929.4387);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (8, 'FeO(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:1#Fe:1', -272044.0, 0.0, 71.844, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (8, 300.0, 1000.0, 0.0, 0.0, 5.3195475, 0.0022096591, 1.0721775e-06, -2.7929729e-09, 1.3320733e-12, -34407.165, -23.686034);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (8, 1000.0, 1650.0, 0.0, 0.0, 5.8316489, 0.0014275156, -9.3208143e-08, -6.5997763e-12, -2.2512143e-14, -34566.902, -26.44699);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (9, 'Fe2O3(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:3#Fe:2', -824248.0, 0.0, 159.688, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (9, 300.0, 1000.0, 0.0, 0.0, -7.7037843, 0.13647471, -0.00032905655, 3.8150478e-07, -1.6310285e-10, -100800.76, 25.292085);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (9, 1000.0, 2500.0, 0.0, 0.0, 40.49753, -0.046131596, 3.1826406e-05, -8.9226331e-09, 8.4655417e-13, -113176.27, -216.35088);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (10, 'Fe3O4(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:4#Fe:3', -1118383.0, 0.0, 231.533, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (10, 300.0, 1000.0, 0.0, 0.0, 36.198148, -0.17437976, 0.00052475673, -5.4238219e-07, 1.7996202e-10, -141387.3, -155.56683);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (10, 1000.0, 5000.0, 0.0, 0.0, 24.13372, 4.1592226e-05, -2.6331492e-08, 6.6035094e-12, -5.692468e-16, -141210.52, -120.06412);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (11, 'Cu(cr)', 'NASA TM-4513 / GRI-Mech 3.0', 'Cu:1', 0.0, 5004.0, 63.546, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (11, 200.0, 1000.0, 0.0, 0.0, 1.76672074, 0.00734699432, -1.5471296e-05, 1.50539591e-08, -5.24861335e-12, -743.882087, -7.70454044);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (11, 1000.0, 1358.0, 0.0, 0.0, 3.4200891, -0.00161201394, 3.05145917e-06, -2.11162788e-09, 6.99858397e-13, -990.295636, -15.1932294);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (12, 'Cu2O(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:1#Cu:2', -170707.0, 0.0, 143.091, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (12, 300.0, 1000.0, 0.0, 0.0, 3.3832466, 0.022954176, -3.9542304e-05, 3.4020401e-08, -1.1043809e-11, -22273.157, -13.530713);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (12, 1000.0, 1516.72, 0.0, 0.0, 14.755641, -0.015876657, 1.4971193e-05, -4.4840264e-09, 4.0556005e-13, -25065.068, -70.541877);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (13, 'CuO(s)', 'NASA TM-4513 / GRI-Mech 3.0', 'O:1#Cu:1', -156063.0, 0.0, 79.545, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (13, 300.0, 1000.0, 0.0, 0.0, 0.88403866, 0.024158852, -4.3894142e-05, 3.7586181e-08, -1.2088275e-11, -19788.382, -5.472388);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (13, 1000.0, 2000.0, 0.0, 0.0, 5.0258124, 0.0025424077, -1.3768294e-06, 5.3492831e-10, -7.9664281e-14, -20433.281, -24.376695);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (14, 'SO2', 'NASA TM-4513', 'S:1#O:2', -296833.0, 0.0, 64.064, 'G');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (14, 300.0, 1000.0, 0.0, 0.0, 3.2665338, 0.0053237902, 6.8437552e-07, -5.2810047e-09, 2.5590454e-12, -36908.148, 9.66465108);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (14, 1000.0, 5000.0, 0.0, 0.0, 5.2451364, 0.0019704204, -8.0375769e-07, 1.5149969e-10, -1.0558004e-14, -37558.227, -1.07404892);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (15, 'FeS(c)', 'NASA TM-4513', 'Fe:1#S:1', -100000.0, 0.0, 87.91, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (15, 598.0, 1000.0, 0.0, 0.0, 9.3724176, 0.00094162059, -1.5829864e-05, 1.8380881e-08, -5.7707067e-12, -14581.685, -45.141516);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (15, 1000.0, 1463.0, 0.0, 0.0, -2.6830483, 0.036765104, -5.2182274e-05, 3.160717e-08, -6.4126041e-12, -11498.684, 16.239124);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (16, 'FeSO4(s)', 'NASA TM-4513', 'Fe:1#S:1#O:4', -928872.0, 0.0, 151.908, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (16, 300.0, 1000.0, 0.0, 0.0, 3.5057684, 0.037029701, -2.9033531e-05, 4.5778589e-09, 2.6202087e-12, -114162.5, -15.223241);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (16, 1000.0, 2000.0, 0.0, 0.0, 11.608929, 0.013804697, -9.812638e-06, 3.6087811e-09, -5.0976279e-13, -116191.86, -56.477817);

CREATE TABLE IF NOT EXISTS TableBigThermo (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Formule TEXT, Name TEXT, Tabulation TEXT, DeltaFH0_s REAL, DeltaFG0_s REAL, S0_s REAL, Cp0_s REAL, DeltaFH0_l REAL, DeltaFG0_l REAL, S0_l REAL, Cp0_l REAL, DeltaFH0_g REAL, DeltaFG0_g REAL, S0_g REAL, Cp0_g REAL, Atomes TEXT, TFus REAL, TEb REAL, TSub REAL);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('H2O', 'eau', 'YYYYYYYYYYYY', -292720.0, -236550.0, 44.8, 38.1, -285830.0, -237130.0, 69.95, 75.29, -241826.0, -228582.0, 188.83, 33.58, 'H:2#O:1', 273.15, 373.15, -1.0);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('CO2', 'dioxyde de carbone', 'NNNNNNNNYYYY', 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, -393510.0, -394360.0, 213.79, 37.13, 'C:1#O:2', -1.0, -1.0, 194.7);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('CO', 'monoxyde de carbone', 'NNNNNNNNYYYY', 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, -110530.0, -137170.0, 197.67, 29.14, 'C:1#O:1', -1.0, -1.0, -1.0);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('O2', 'dioxygene', 'NNNNNNNNYYYY', 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 205.15, 29.38, 'O:2', -1.0, -1.0, -1.0);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('C', 'graphite', 'YYYYNNNNNNNN', 0.0, 0.0, 5.74, 8.53, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'C:1', -1.0, -1.0, -1.0);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('Fe', 'fer', 'YYYYNNNNNNNN', 0.0, 0.0, 27.28, 25.1, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'Fe:1', 1811.0, 3134.0, -1.0);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('FeO', 'oxyde de fer(II)', 'YYYYNNNNNNNN', -272000.0, -251400.0, 60.75, 49.92, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'O:1#Fe:1', 1650.0, -1.0, -1.0);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('Fe3O4', 'magnetite', 'YYYYNNNNNNNN', -1118400.0, -1015400.0, 146.4, 143.43, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'O:4#Fe:3', 1870.0, -1.0, -1.0);
INSERT INTO TableBigThermo (Formule, Name, Tabulation, DeltaFH0_s, DeltaFG0_s, S0_s, Cp0_s, DeltaFH0_l, DeltaFG0_l, S0_l, Cp0_l, DeltaFH0_g, DeltaFG0_g, S0_g, Cp0_g, Atomes, TFus, TEb, TSub) VALUES ('Fe2O3', 'hematite', 'YYYYNNNNNNNN', -824200.0, -742200.0, 87.4, 103.85, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 0.0, 'O:3#Fe:2', 1838.0, -1.0, -1.0);

CREATE TABLE IF NOT EXISTS TableCorpsPur (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Nom TEXT, CAS TEXT, MasseMolaire REAL, HVap_A REAL, TEbNormale REAL, LnPVap_Formule TEXT, LnPVap_A REAL, LnPVap_B REAL, LnPVap_C REAL, LnPVap_D REAL, LnPVap_E REAL, LnPVap_TMin REAL, LnPVap_TMax REAL, UnifacGroups TEXT);
INSERT INTO TableCorpsPur (Nom, CAS, MasseMolaire, HVap_A, TEbNormale, LnPVap_Formule, LnPVap_A, LnPVap_B, LnPVap_C, LnPVap_D, LnPVap_E, LnPVap_TMin, LnPVap_TMax, UnifacGroups) VALUES ('hexane', '110-54-3', 0.086178, 28850.0, 341.88, 'Antoine', 6.87601, 1171.17, 224.41, 0.0, 0.0, -25.0, 92.0, '2*CH3+4*CH2');
INSERT INTO TableCorpsPur (Nom, CAS, MasseMolaire, HVap_A, TEbNormale, LnPVap_Formule, LnPVap_A, LnPVap_B, LnPVap_C, LnPVap_D, LnPVap_E, LnPVap_TMin, LnPVap_TMax, UnifacGroups) VALUES ('heptane', '142-82-5', 0.100205, 31770.0, 371.58, 'Antoine', 6.89677, 1264.9, 216.54, 0.0, 0.0, -2.0, 124.0, '2*CH3+5*CH2');
INSERT INTO TableCorpsPur (Nom, CAS, MasseMolaire, HVap_A, TEbNormale, LnPVap_Formule, LnPVap_A, LnPVap_B, LnPVap_C, LnPVap_D, LnPVap_E, LnPVap_TMin, LnPVap_TMax, UnifacGroups) VALUES ('benzene', '71-43-2', 0.078114, 30720.0, 353.24, 'Antoine', 6.90565, 1211.033, 220.79, 0.0, 0.0, 8.0, 103.0, '6*ACH');
INSERT INTO TableCorpsPur (Nom, CAS, MasseMolaire, HVap_A, TEbNormale, LnPVap_Formule, LnPVap_A, LnPVap_B, LnPVap_C, LnPVap_D, LnPVap_E, LnPVap_TMin, LnPVap_TMax, UnifacGroups) VALUES ('toluene', '108-88-3', 0.092141, 33180.0, 383.75, 'Antoine', 6.95464, 1344.8, 219.482, 0.0, 0.0, 6.0, 137.0, '5*ACH+ACCH3');
INSERT INTO TableCorpsPur (Nom, CAS, MasseMolaire, HVap_A, TEbNormale, LnPVap_Formule, LnPVap_A, LnPVap_B, LnPVap_C, LnPVap_D, LnPVap_E, LnPVap_TMin, LnPVap_TMax, UnifacGroups) VALUES ('ethanol', '64-17-5', 0.046069, 38560.0, 351.44, 'Antoine', 8.20417, 1642.89, 230.3, 0.0, 0.0, -57.0, 80.0, 'CH3+CH2+OH');
INSERT INTO TableCorpsPur (Nom, CAS, MasseMolaire, HVap_A, TEbNormale, LnPVap_Formule, LnPVap_A, LnPVap_B, LnPVap_C, LnPVap_D, LnPVap_E, LnPVap_TMin, LnPVap_TMax, UnifacGroups) VALUES ('eau', '7732-18-5', 0.018015, 40660.0, 373.15, 'Antoine', 8.07131, 1730.63, 233.426, 0.0, 0.0, 1.0, 100.0, 'H2O');

CREATE TABLE IF NOT EXISTS TableUnifacRQ (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Groupe TEXT, MainGroup INTEGER, SubGroup INTEGER, R REAL, Q REAL);
INSERT INTO TableUnifacRQ (Groupe, MainGroup, R, Q) VALUES ('CH3', 1, 0.9011, 0.848);
INSERT INTO TableUnifacRQ (Groupe, MainGroup, R, Q) VALUES ('CH2', 1, 0.6744, 0.54);
INSERT INTO TableUnifacRQ (Groupe, MainGroup, R, Q) VALUES ('ACH', 3, 0.5313, 0.4);
INSERT INTO TableUnifacRQ (Groupe, MainGroup, R, Q) VALUES ('ACCH3', 4, 1.2663, 0.968);
INSERT INTO TableUnifacRQ (Groupe, MainGroup, R, Q) VALUES ('OH', 5, 1.0, 1.2);
INSERT INTO TableUnifacRQ (Groupe, MainGroup, R, Q) VALUES ('H2O', 7, 0.92, 1.4);
CREATE TABLE IF NOT EXISTS TableUnifacResidu (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Group1 TEXT, Group2 TEXT, Aij REAL);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH3', 'ACH', 61.13);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH3', 'ACCH3', 76.5);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH3', 'OH', 986.5);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH3', 'H2O', 1318.0);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH2', 'ACH', 61.13);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH2', 'ACCH3', 76.5);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH2', 'OH', 986.5);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('CH2', 'H2O', 1318.0);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACH', 'CH3', -11.12);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACH', 'CH2', -11.12);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACH', 'ACCH3', 167.0);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACH', 'OH', 636.1);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACH', 'H2O', 903.8);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACCH3', 'CH3', -69.7);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACCH3', 'CH2', -69.7);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACCH3', 'ACH', -146.8);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACCH3', 'OH', 803.2);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('ACCH3', 'H2O', 5695.0);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('OH', 'CH3', 156.4);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('OH', 'CH2', 156.4);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('OH', 'ACH', 89.6);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('OH', 'ACCH3', 25.82);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('OH', 'H2O', 353.5);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('H2O', 'CH3', 300.0);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('H2O', 'CH2', 300.0);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('H2O', 'ACH', 362.3);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('H2O', 'ACCH3', 377.6);
INSERT INTO TableUnifacResidu (Group1, Group2, Aij) VALUES ('H2O', 'OH', -229.1);

CREATE TABLE IF NOT EXISTS TableModifiedUnifacRQ (Idx INTEGER PRIMARY KEY AUTOINCREMENT, SubGroup TEXT, MainGroupIndex INTEGER, R REAL, Q REAL);
INSERT INTO TableModifiedUnifacRQ (SubGroup, MainGroupIndex, R, Q) VALUES ('CH3', 1, 0.6325, 1.0608);
INSERT INTO TableModifiedUnifacRQ (SubGroup, MainGroupIndex, R, Q) VALUES ('CH2', 1, 0.6325, 0.7081);
INSERT INTO TableModifiedUnifacRQ (SubGroup, MainGroupIndex, R, Q) VALUES ('ACH', 3, 0.3763, 0.4321);
INSERT INTO TableModifiedUnifacRQ (SubGroup, MainGroupIndex, R, Q) VALUES ('ACCH3', 4, 0.91, 0.949);
INSERT INTO TableModifiedUnifacRQ (SubGroup, MainGroupIndex, R, Q) VALUES ('OH', 5, 1.2302, 0.8927);
INSERT INTO TableModifiedUnifacRQ (SubGroup, MainGroupIndex, R, Q) VALUES ('H2O', 7, 1.7334, 2.4561);
CREATE TABLE IF NOT EXISTS TableModifiedUnifacResidu (Idx INTEGER PRIMARY KEY AUTOINCREMENT, I INTEGER, J INTEGER, Aij REAL, Bij REAL, Cij REAL);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (1, 3, 114.2, 0.0933, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (1, 4, 7.339, -0.4538, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (1, 5, 2777.0, -4.674, 0.001551);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (1, 7, 1391.3, -3.6156, 0.001144);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (3, 1, 16.07, -0.2998, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (3, 4, 139.2, -0.65, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (3, 5, 3972.0, -13.16, 0.01208);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (3, 7, 792.0, -1.726, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (4, 1, 47.2, 0.3575, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (4, 3, -45.33, 0.4223, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (4, 5, 3989.0, -14.09, 0.0153);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (4, 7, 1050.2001, -1.9939, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (5, 1, 1606.0, -4.746, 0.0009181);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (5, 3, 3049.0, -12.77, 0.01435);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (5, 4, 2673.0, -5.765, -0.000332);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (5, 7, -801.9, 3.824, -0.007514);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (7, 1, -17.253, 0.8389, 0.0009021);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (7, 3, 332.3, 1.158, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (7, 4, 24.144, 1.6504, 0.0);
INSERT INTO TableModifiedUnifacResidu (I, J, Aij, Bij, Cij) VALUES (7, 5, 1460.0, -8.673, 0.01641);

CREATE TABLE IF NOT EXISTS TableAzeotrope (Idx INTEGER PRIMARY KEY AUTOINCREMENT, Source TEXT, A TEXT, CASA TEXT, MasseA REAL, TEbA REAL, B TEXT, CASB TEXT, MasseB REAL, TEbB REAL, Pression REAL, Type INTEGER, Hetero BOOLEAN, Molaire INTEGER, TKelvin REAL, CompositionB REAL, Densite REAL, Composition1 REAL, Densite1 REAL, Composition2 REAL, Densite2 REAL);
INSERT INTO TableAzeotrope (Source, A, CASA, MasseA, TEbA, B, CASB, MasseB, TEbB, Pression, Type, Molaire, TKelvin, CompositionB, Densite, Composition1, Densite1, Composition2, Densite2) VALUES ('CRC Handbook', 'eau', '7732-18-5', 18.015, 373.15, 'ethanol', '64-17-5', 46.069, 351.44, 1.01325, 1, 1, 351.3, 95.6, 0.804, 0.0, 0.0, 0.0, 0.0);
