-- The program's SQLite database (Settings.DataBaseName, ChimPackPro.db): the schema of every table the code
-- names and the reference rows that no code of the program writes. The start builds the database file from
-- this text when it does not exist, then the code's own seeders fill the libraries (ChimPackDB.prepareDB).
-- One section per part of the program.

-- TelbeTra: molecules (TableMol with their geometries, atoms, bonds and dummy points), catalytic cycles
-- (TableCycle, TableStepCycle), crystal structures (TableCristal) and potential-energy profiles (TableEpotCR),
-- with the columns ChimPackDB reads and writes (rotation barriers, vibrations and frontier-orbital exercises:
-- the ChimPackPro section).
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
-- The molecules ChimPackDB.prepareDBMol seeds, as its createAndSaveMol writes them (the first start runs no Open Babel;
-- RegenereDB runs prepareDBMol): built from their SMILES by Geometrie.BuildFromSmile through Open Babel 3.1.1 (--gen2d, -h,
-- --gen3d, MMFF94 conjugate gradients, atoms centred; coordinates to 0.1 mÅ), or read from the program's fixed geometries
-- (Fragments, Fe(CO)5, ML6 d8 octa, Modèle Wilkinson: OrigineGeometrie 1 = BLOC). Not here: HO-, O2 and HF (Open Babel
-- reads no molecule from their SMILES), LiH, Ni(CO)4, (CuCl4)2- and Ferrocène (their metal atom sends the optimisation to
-- MOPAC); Ethanol, Buta-1,3-diène and Benzène are the rows above.
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (5,'Méthane','Alcanes','AD',1,'','','?','C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (5,5,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(5,0.0000,0.0000,0.0000,6,0),
(5,-0.3641,-0.2151,1.0070,1,0),
(5,-0.3641,0.9797,-0.3173,1,0),
(5,-0.3641,-0.7645,-0.6898,1,0),
(5,1.0922,0.0000,0.0000,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(5,0,1,1),
(5,0,2,1),
(5,0,3,1),
(5,0,4,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (6,'Ethane','Alcanes','AD',1,'','','?','CC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (6,6,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(6,0.2520,0.5160,0.4918,6,0),
(6,-0.2520,-0.5159,-0.4918,6,0),
(6,-0.1028,0.2897,1.5017,1,0),
(6,-0.1027,1.5139,0.2175,1,0),
(6,1.3459,0.5310,0.5062,1,0),
(6,0.1028,-1.5138,-0.2175,1,0),
(6,-1.3459,-0.5310,-0.5062,1,0),
(6,0.1028,-0.2896,-1.5017,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(6,0,1,1),
(6,0,2,1),
(6,0,3,1),
(6,0,4,1),
(6,1,5,1),
(6,1,6,1),
(6,1,7,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (7,'Butane','Alcanes','AD',1,'','','?','CCCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (7,7,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(7,0.2534,-0.4844,-1.8571,6,0),
(7,-0.2472,-0.5844,-0.4251,6,0),
(7,0.2531,0.5805,0.4266,6,0),
(7,-0.2589,0.4880,1.8557,6,0),
(7,-0.1321,0.4174,-2.3436,1,0),
(7,-0.0793,-1.3510,-2.4358,1,0),
(7,1.3469,-0.4523,-1.8906,1,0),
(7,-1.3433,-0.6037,-0.4266,1,0),
(7,0.0930,-1.5326,0.0085,1,0),
(7,1.3493,0.5867,0.4380,1,0),
(7,-0.0717,1.5315,-0.0114,1,0),
(7,0.0387,-0.4580,2.3196,1,0),
(7,0.1491,1.3054,2.4577,1,0),
(7,-1.3506,0.5569,1.8843,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(7,0,1,1),
(7,0,4,1),
(7,0,5,1),
(7,0,6,1),
(7,1,2,1),
(7,1,7,1),
(7,1,8,1),
(7,2,3,1),
(7,2,9,1),
(7,2,10,1),
(7,3,11,1),
(7,3,12,1),
(7,3,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (8,'Ethène','Alcenes','AD',1,'','','?','C=C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (8,8,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(8,0.3340,0.5317,-0.2277,6,0),
(8,-0.3340,-0.5318,0.2277,6,0),
(8,-0.1917,1.4047,-0.6015,1,0),
(8,1.4193,0.5498,-0.2354,1,0),
(8,-1.4193,-0.5498,0.2354,1,0),
(8,0.1917,-1.4047,0.6016,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(8,0,1,2),
(8,0,2,1),
(8,0,3,1),
(8,1,4,1),
(8,1,5,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (9,'Propène','Alcenes','AD',1,'','','?','CC=C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (9,9,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(9,0.5410,-0.4849,-0.8718,6,0),
(9,0.0219,-0.2268,0.5045,6,0),
(9,-0.7499,0.8180,0.8285,6,0),
(9,0.2166,0.2798,-1.5845,1,0),
(9,0.1858,-1.4565,-1.2284,1,0),
(9,1.6350,-0.4997,-0.8613,1,0),
(9,0.2989,-0.9423,1.2754,1,0),
(9,-1.0994,0.9567,1.8469,1,0),
(9,-1.0498,1.5554,0.0905,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(9,0,1,1),
(9,0,3,1),
(9,0,4,1),
(9,0,5,1),
(9,1,2,2),
(9,1,6,1),
(9,2,7,1),
(9,2,8,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (10,'Enol','Alcenes','AD',1,'','','?','C=CO','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (10,10,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(10,0.6791,-0.4994,0.2471,6,0),
(10,0.0002,0.5291,-0.2618,6,0),
(10,-1.3611,0.6124,-0.3032,8,0),
(10,0.1876,-1.3652,0.6755,1,0),
(10,1.7647,-0.4911,0.2430,1,0),
(10,0.4653,1.4063,-0.6959,1,0),
(10,-1.7356,-0.1922,0.0952,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(10,0,1,2),
(10,0,3,1),
(10,0,4,1),
(10,1,2,1),
(10,1,5,1),
(10,2,6,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (11,'Enolate','Ions','AD',1,'','','?','C=C[O-]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (11,11,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(11,0.3783,-0.5028,0.2915,6,0),
(11,-0.3639,0.4625,-0.2682,6,0),
(11,-1.6100,0.5951,-0.3451,8,-1),
(11,-0.1016,-1.3438,0.7792,1,0),
(11,1.4590,-0.4617,0.2677,1,0),
(11,0.2383,1.2506,-0.7252,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(11,0,1,2),
(11,0,3,1),
(11,0,4,1),
(11,1,2,1),
(11,1,5,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (12,'Méthanol','Alcools','AD',1,'','','?','CO','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (12,12,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(12,0.0419,-0.2340,0.2851,6,0),
(12,-0.4326,0.1875,-0.9804,8,0),
(12,-0.3247,-1.2439,0.4837,1,0),
(12,-0.3278,0.4440,1.0582,1,0),
(12,1.1346,-0.2394,0.2823,1,0),
(12,-0.0915,1.0859,-1.1288,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(12,0,1,1),
(12,0,2,1),
(12,0,3,1),
(12,0,4,1),
(12,1,5,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (13,'Méthanolate','Alcools','AD',1,'','','?','C[O-]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (13,13,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(13,-0.0128,0.0331,0.0145,6,0),
(13,-0.4543,1.1769,0.5159,8,-1),
(13,-0.3066,-0.2121,-1.0203,1,0),
(13,-0.3066,-0.8940,0.5354,1,0),
(13,1.0802,-0.1040,-0.0456,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(13,0,1,1),
(13,0,2,1),
(13,0,3,1),
(13,0,4,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (14,'Butan-1-ol','Alcools','AD',1,'','','71-36-3','CCCCO','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (14,14,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(14,0.3191,1.6227,1.3556,6,0),
(14,-0.2180,0.2654,0.9302,6,0),
(14,0.2277,-0.0945,-0.4848,6,0),
(14,-0.2934,-1.4630,-0.9054,6,0),
(14,0.1366,-1.7573,-2.2279,8,0),
(14,1.4135,1.6276,1.3579,1,0),
(14,-0.0237,1.8653,2.3665,1,0),
(14,-0.0276,2.4115,0.6806,1,0),
(14,0.1309,-0.4970,1.6361,1,0),
(14,-1.3127,0.2791,0.9820,1,0),
(14,-0.1216,0.6640,-1.1963,1,0),
(14,1.3225,-0.0877,-0.5529,1,0),
(14,0.0914,-2.2451,-0.2438,1,0),
(14,-1.3871,-1.4993,-0.8800,1,0),
(14,-0.2579,-1.0924,-2.8176,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(14,0,1,1),
(14,0,5,1),
(14,0,6,1),
(14,0,7,1),
(14,1,2,1),
(14,1,8,1),
(14,1,9,1),
(14,2,3,1),
(14,2,10,1),
(14,2,11,1),
(14,3,4,1),
(14,3,12,1),
(14,3,13,1),
(14,4,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (15,'Butan-2-ol','Alcools','AD',1,'','','78-92-2','CCC(O)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (15,15,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(15,0.2243,-1.0362,1.6110,6,0),
(15,-0.2488,0.1561,0.7907,6,0),
(15,0.2497,0.1213,-0.6570,6,0),
(15,-0.2453,-1.0343,-1.3267,8,0),
(15,-0.2318,1.3420,-1.4291,6,0),
(15,-0.1905,-1.9742,1.2297,1,0),
(15,-0.1008,-0.9295,2.6510,1,0),
(15,1.3166,-1.1112,1.6023,1,0),
(15,-1.3453,0.1655,0.8063,1,0),
(15,0.0955,1.0777,1.2753,1,0),
(15,1.3449,0.0885,-0.6843,1,0),
(15,0.2102,-1.8094,-0.9573,1,0),
(15,0.1311,2.2697,-0.9768,1,0),
(15,0.1172,1.2995,-2.4667,1,0),
(15,-1.3265,1.3745,-1.4684,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(15,0,1,1),
(15,0,5,1),
(15,0,6,1),
(15,0,7,1),
(15,1,2,1),
(15,1,8,1),
(15,1,9,1),
(15,2,3,1),
(15,2,4,1),
(15,2,10,1),
(15,3,11,1),
(15,4,12,1),
(15,4,13,1),
(15,4,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (16,'3-méthylpentan-3-ol','Alcools','AD',1,'','','77-74-7','CCC(O)(C)CC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (16,16,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(16,-0.6330,-0.1262,-2.0028,6,0),
(16,-0.9784,0.5365,-0.6762,6,0),
(16,-0.3963,-0.1479,0.5792,6,0),
(16,-0.8245,0.6032,1.7236,8,0),
(16,-0.9873,-1.5521,0.7617,6,0),
(16,1.1451,-0.2368,0.5976,6,0),
(16,1.8703,1.1011,0.5059,6,0),
(16,0.4461,-0.1345,-2.1800,1,0),
(16,-1.0978,0.4263,-2.8263,1,0),
(16,-1.0018,-1.1534,-2.0494,1,0),
(16,-0.6600,1.5860,-0.7093,1,0),
(16,-2.0717,0.5845,-0.5817,1,0),
(16,-0.5407,1.5253,1.6076,1,0),
(16,-0.6924,-2.2342,-0.0411,1,0),
(16,-0.6637,-1.9886,1.7138,1,0),
(16,-2.0822,-1.5114,0.8011,1,0),
(16,1.4617,-0.7084,1.5373,1,0),
(16,1.4969,-0.8863,-0.2126,1,0),
(16,1.6098,1.7590,1.3402,1,0),
(16,2.9532,0.9391,0.5420,1,0),
(16,1.6469,1.6197,-0.4308,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(16,0,1,1),
(16,0,7,1),
(16,0,8,1),
(16,0,9,1),
(16,1,2,1),
(16,1,10,1),
(16,1,11,1),
(16,2,3,1),
(16,2,4,1),
(16,2,5,1),
(16,3,12,1),
(16,4,13,1),
(16,4,14,1),
(16,4,15,1),
(16,5,6,1),
(16,5,16,1),
(16,5,17,1),
(16,6,18,1),
(16,6,19,1),
(16,6,20,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (17,'Méthylamine','Amines','AD',1,'','','?','CN','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (17,17,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(17,0.2513,-0.4874,0.1717,6,0),
(17,-0.2260,0.6577,-0.5827,7,0),
(17,-0.1033,-1.4153,-0.2856,1,0),
(17,-0.1080,-0.4453,1.2038,1,0),
(17,1.3446,-0.5042,0.1813,1,0),
(17,-1.2447,0.6785,-0.5588,1,0),
(17,0.0858,1.5157,-0.1297,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(17,0,1,1),
(17,0,2,1),
(17,0,3,1),
(17,0,4,1),
(17,1,5,1),
(17,1,6,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (18,'Triméthylamine','Amines','AD',1,'','','?','CN(C)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (18,18,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(18,0.6675,0.7764,-0.9366,6,0),
(18,0.1682,0.3136,0.3577,7,0),
(18,-1.2940,0.3302,0.3768,6,0),
(18,0.6677,-1.0301,0.6472,6,0),
(18,0.3281,1.7989,-1.1364,1,0),
(18,0.3367,0.1357,-1.7622,1,0),
(18,1.7629,0.8036,-0.9389,1,0),
(18,-1.7265,-0.3338,-0.3806,1,0),
(18,-1.6693,0.0230,1.3594,1,0),
(18,-1.6695,1.3445,0.2010,1,0),
(18,0.3370,-1.7648,-0.0960,1,0),
(18,1.7631,-1.0357,0.6739,1,0),
(18,0.3284,-1.3620,1.6348,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(18,0,1,1),
(18,0,4,1),
(18,0,5,1),
(18,0,6,1),
(18,1,2,1),
(18,1,3,1),
(18,2,7,1),
(18,2,8,1),
(18,2,9,1),
(18,3,10,1),
(18,3,11,1),
(18,3,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (19,'Méthanal','Aldehydes','AD',1,'','','?','C=O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (19,19,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(19,0.0062,0.0081,0.0071,6,0),
(19,-0.6061,-0.7875,-0.6943,8,0),
(19,-0.5071,0.7392,0.6518,1,0),
(19,1.1070,0.0403,0.0355,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(19,0,1,2),
(19,0,2,1),
(19,0,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (20,'Ethanal','Aldehydes','AD',1,'','','?','CC=O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (20,20,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(20,0.2246,-0.4251,0.4386,6,0),
(20,-0.2891,0.5582,-0.5674,6,0),
(20,-0.9963,0.2444,-1.5191,8,0),
(20,-0.1237,-1.4308,0.1909,1,0),
(20,-0.1416,-0.1475,1.4297,1,0),
(20,1.3169,-0.4067,0.4316,1,0),
(20,0.0093,1.6075,-0.4040,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(20,0,1,1),
(20,0,3,1),
(20,0,4,1),
(20,0,5,1),
(20,1,2,2),
(20,1,6,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (21,'Propanone','Cetones','AD',1,'','','?','CC(=O)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (21,21,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(21,0.1646,0.4607,-1.1964,6,0),
(21,-0.3569,0.4600,0.2153,6,0),
(21,-1.0640,1.3716,0.6418,8,0),
(21,0.0287,-0.7099,1.0796,6,0),
(21,-0.1831,1.3570,-1.7174,1,0),
(21,-0.2064,-0.4212,-1.7245,1,0),
(21,1.2572,0.4611,-1.1835,1,0),
(21,-0.3473,-1.6344,0.6345,1,0),
(21,1.1165,-0.7521,1.1756,1,0),
(21,-0.4095,-0.5931,2.0747,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(21,0,1,1),
(21,0,4,1),
(21,0,5,1),
(21,0,6,1),
(21,1,2,2),
(21,1,3,1),
(21,3,7,1),
(21,3,8,1),
(21,3,9,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (22,'Acroléine','Aldehydes','AD',1,'','','?','C=CC=O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (22,22,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(22,0.9708,-0.2268,0.7140,6,0),
(22,0.3104,0.1253,-0.3943,6,0),
(22,-1.1652,0.1359,-0.4282,6,0),
(22,-1.7755,0.4580,-1.4394,8,0),
(22,0.4652,-0.5175,1.6295,1,0),
(22,2.0570,-0.2299,0.7243,1,0),
(22,0.8168,0.4154,-1.3074,1,0),
(22,-1.6793,-0.1602,0.5012,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(22,0,1,2),
(22,0,4,1),
(22,0,5,1),
(22,1,2,1),
(22,1,6,1),
(22,2,3,2),
(22,2,7,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (23,'Ethanoate d''éthyle','Acides_carboxyliques','AD',1,'','','?','CC(=O)OCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (23,23,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(23,0.3139,-2.0826,-1.1533,6,0),
(23,-0.3460,-0.8457,-0.6250,6,0),
(23,-1.2952,-0.2907,-1.1586,8,0),
(23,0.2472,-0.4634,0.5389,8,0),
(23,-0.3156,0.6945,1.1735,6,0),
(23,0.2444,1.9636,0.5582,6,0),
(23,0.0067,-2.2408,-2.1910,1,0),
(23,0.0135,-2.9446,-0.5530,1,0),
(23,1.4006,-1.9646,-1.1374,1,0),
(23,-1.4107,0.6743,1.1301,1,0),
(23,-0.0348,0.6457,2.2308,1,0),
(23,-0.0449,2.0522,-0.4938,1,0),
(23,-0.1184,2.8460,1.0928,1,0),
(23,1.3388,1.9558,0.5878,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(23,0,1,1),
(23,0,6,1),
(23,0,7,1),
(23,0,8,1),
(23,1,2,2),
(23,1,3,1),
(23,3,4,1),
(23,4,5,1),
(23,4,9,1),
(23,4,10,1),
(23,5,11,1),
(23,5,12,1),
(23,5,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (24,'Chlorure d''éthanoyle','Acides_carboxyliques','AD',1,'','','?','CC(=O)Cl','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (24,24,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(24,0.2017,0.2000,-0.6134,6,0),
(24,-0.3288,-0.0954,0.7634,6,0),
(24,-1.0337,0.7066,1.3690,8,0),
(24,0.1764,-1.6552,1.3384,17,0),
(24,-0.1411,1.1887,-0.9322,1,0),
(24,-0.1696,-0.5429,-1.3244,1,0),
(24,1.2949,0.1981,-0.6010,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(24,0,1,1),
(24,0,4,1),
(24,0,5,1),
(24,0,6,1),
(24,1,2,2),
(24,1,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (25,'Chlorométhane','Halogenoalcanes','AD',1,'','','?','CCl','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (25,25,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(25,0.0464,0.1040,-0.0799,6,0),
(25,-0.5426,-1.2172,0.9348,17,0),
(25,-0.3212,1.0519,0.3192,1,0),
(25,-0.3212,-0.0370,-1.0987,1,0),
(25,1.1385,0.0981,-0.0754,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(25,0,1,1),
(25,0,2,1),
(25,0,3,1),
(25,0,4,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (26,'Iodométhane','Halogenoalcanes','AD',1,'','','?','CI','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (26,26,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(26,0.0620,0.1656,-0.0584,6,0),
(26,-0.6420,-1.7123,0.6042,53,0),
(26,-0.2880,0.9703,0.5952,1,0),
(26,-0.2880,0.3819,-1.0723,1,0),
(26,1.1558,0.1947,-0.0687,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(26,0,1,1),
(26,0,2,1),
(26,0,3,1),
(26,0,4,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (27,'Chloroéthane','Halogenoalcanes','AD',1,'','','?','CCCl','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (27,27,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(27,0.2246,0.7462,0.1281,6,0),
(27,-0.2804,-0.6331,-0.2401,6,0),
(27,0.2966,-1.8396,0.9296,17,0),
(27,-0.1300,1.0465,1.1196,1,0),
(27,-0.1338,1.4849,-0.5956,1,0),
(27,1.3191,0.7801,0.1302,1,0),
(27,-1.3736,-0.6591,-0.2405,1,0),
(27,0.0774,-0.9259,-1.2313,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(27,0,1,1),
(27,0,3,1),
(27,0,4,1),
(27,0,5,1),
(27,1,2,1),
(27,1,6,1),
(27,1,7,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (28,'2-chlorobutane','Halogenoalcanes','AD',1,'','','?','CC(Cl)CC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (28,28,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(28,1.3459,-0.6310,0.6512,6,0),
(28,0.7510,-0.0789,-0.6381,6,0),
(28,1.3163,-1.0837,-2.0120,17,0),
(28,-0.7813,-0.0508,-0.6432,6,0),
(28,-1.3726,0.8238,0.4534,6,0),
(28,0.9588,-1.6310,0.8753,1,0),
(28,1.1170,0.0187,1.5016,1,0),
(28,2.4375,-0.6972,0.5836,1,0),
(28,1.1409,0.9291,-0.8150,1,0),
(28,-1.1328,0.3297,-1.6103,1,0),
(28,-1.1815,-1.0673,-0.5394,1,0),
(28,-0.9773,1.8431,0.3999,1,0),
(28,-2.4611,0.8759,0.3454,1,0),
(28,-1.1607,0.4199,1.4474,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(28,0,1,1),
(28,0,5,1),
(28,0,6,1),
(28,0,7,1),
(28,1,2,1),
(28,1,3,1),
(28,1,8,1),
(28,3,4,1),
(28,3,9,1),
(28,3,10,1),
(28,4,11,1),
(28,4,12,1),
(28,4,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (29,'2-bromo-3-chlorobutane','Halogenoalcanes','AD',1,'','','?','CC(Br)C(Cl)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (29,29,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(29,1.3174,-0.1653,1.4554,6,0),
(29,0.7628,0.0185,0.0433,6,0),
(29,1.5077,-1.4630,-1.0315,35,0),
(29,-0.7732,0.0042,-0.0312,6,0),
(29,-1.4576,1.3226,0.9886,17,0),
(29,-1.3276,0.1951,-1.4430,6,0),
(29,0.9553,-1.0942,1.9107,1,0),
(29,1.0338,0.6643,2.1112,1,0),
(29,2.4114,-0.2033,1.4487,1,0),
(29,1.1733,0.9290,-0.4069,1,0),
(29,-1.1662,-0.9320,0.3824,1,0),
(29,-1.0573,-0.6357,-2.1017,1,0),
(29,-2.4225,0.2388,-1.4295,1,0),
(29,-0.9579,1.1209,-1.8970,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(29,0,1,1),
(29,0,6,1),
(29,0,7,1),
(29,0,8,1),
(29,1,2,1),
(29,1,3,1),
(29,1,9,1),
(29,3,4,1),
(29,3,5,1),
(29,3,10,1),
(29,5,11,1),
(29,5,12,1),
(29,5,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (30,'2,3-dichlorobutane','Halogenoalcanes','AD',1,'','','?','CC(Cl)C(Cl)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (30,30,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(30,1.3173,-0.7506,-1.2523,6,0),
(30,0.7717,-0.0234,-0.0242,6,0),
(30,1.4516,1.6436,-0.0391,17,0),
(30,-0.7695,0.0164,0.0291,6,0),
(30,-1.4455,-1.6524,0.0609,17,0),
(30,-1.3191,0.7563,1.2477,6,0),
(30,0.9482,-0.2996,-2.1796,1,0),
(30,1.0353,-1.8077,-1.2553,1,0),
(30,2.4127,-0.7152,-1.2728,1,0),
(30,1.1659,-0.5011,0.8796,1,0),
(30,-1.1641,0.4834,-0.8803,1,0),
(30,-1.0421,1.8146,1.2368,1,0),
(30,-2.4143,0.7167,1.2683,1,0),
(30,-0.9480,0.3190,2.1812,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(30,0,1,1),
(30,0,6,1),
(30,0,7,1),
(30,0,8,1),
(30,1,2,1),
(30,1,3,1),
(30,1,9,1),
(30,3,4,1),
(30,3,5,1),
(30,3,10,1),
(30,5,11,1),
(30,5,12,1),
(30,5,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (31,'Cyclohexane','Alcanes_cycliques','AD',1,'','','?','C1CCCCC1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (31,31,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(31,-1.4207,0.3273,-0.2231,6,0),
(31,-0.4253,1.3943,0.2232,6,0),
(31,0.9948,1.0646,-0.2296,6,0),
(31,1.4200,-0.3296,0.2258,6,0),
(31,0.4242,-1.3930,-0.2303,6,0),
(31,-0.9923,-1.0652,0.2334,6,0),
(31,-1.5060,0.3419,-1.3169,1,0),
(31,-2.4143,0.5577,0.1778,1,0),
(31,-0.7236,2.3691,-0.1788,1,0),
(31,-0.4479,1.4790,1.3166,1,0),
(31,1.6922,1.8108,0.1672,1,0),
(31,1.0516,1.1228,-1.3235,1,0),
(31,1.4973,-0.3479,1.3200,1,0),
(31,2.4148,-0.5604,-0.1696,1,0),
(31,0.7242,-2.3719,0.1603,1,0),
(31,0.4430,-1.4650,-1.3246,1,0),
(31,-1.0399,-1.1206,1.3282,1,0),
(31,-1.6915,-1.8137,-0.1555,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(31,0,5,1),
(31,0,1,1),
(31,0,6,1),
(31,0,7,1),
(31,1,2,1),
(31,1,8,1),
(31,1,9,1),
(31,2,3,1),
(31,2,10,1),
(31,2,11,1),
(31,3,4,1),
(31,3,12,1),
(31,3,13,1),
(31,4,5,1),
(31,4,14,1),
(31,4,15,1),
(31,5,16,1),
(31,5,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (32,'Phénol','Aromatiques','AD',1,'','','108-95-2','c1c(O)cccc1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (32,32,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(32,0.4234,-1.1547,0.0036,6,0),
(32,1.1290,0.0454,0.0094,6,0),
(32,2.4926,0.0673,0.0146,8,0),
(32,0.4618,1.2650,0.0090,6,0),
(32,-0.9328,1.2889,-0.0012,6,0),
(32,-1.6501,0.0919,-0.0095,6,0),
(32,-0.9724,-1.1286,-0.0059,6,0),
(32,0.9368,-2.1105,0.0069,1,0),
(32,2.8152,-0.8482,-0.0092,1,0),
(32,1.0258,2.1930,0.0151,1,0),
(32,-1.4586,2.2398,-0.0032,1,0),
(32,-2.7367,0.1106,-0.0184,1,0),
(32,-1.5336,-2.0594,-0.0116,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(32,0,6,2),
(32,0,1,1),
(32,0,7,1),
(32,1,2,1),
(32,1,3,2),
(32,2,8,1),
(32,3,4,1),
(32,3,9,1),
(32,4,5,2),
(32,4,10,1),
(32,5,6,1),
(32,5,11,1),
(32,6,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (33,'Anisole','Aromatiques','AD',1,'','','100-66-3','c1c(OC)cccc1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (33,33,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(33,0.5279,-0.7600,0.0246,6,0),
(33,0.0609,0.5545,-0.0099,6,0),
(33,0.8314,1.6827,-0.0716,8,0),
(33,2.2411,1.4974,-0.1009,6,0),
(33,-1.3173,0.7903,0.0125,6,0),
(33,-2.2207,-0.2733,0.0583,6,0),
(33,-1.7494,-1.5833,0.0816,6,0),
(33,-0.3766,-1.8263,0.0661,6,0),
(33,1.5871,-0.9914,0.0156,1,0),
(33,2.5983,1.0916,0.8511,1,0),
(33,2.5473,0.8654,-0.9412,1,0),
(33,2.7036,2.4785,-0.2433,1,0),
(33,-1.6886,1.8114,-0.0096,1,0),
(33,-3.2890,-0.0755,0.0705,1,0),
(33,-2.4493,-2.4141,0.1115,1,0),
(33,-0.0073,-2.8482,0.0853,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(33,0,7,2),
(33,0,1,1),
(33,0,8,1),
(33,1,2,1),
(33,1,4,2),
(33,2,3,1),
(33,3,9,1),
(33,3,10,1),
(33,3,11,1),
(33,4,5,1),
(33,4,12,1),
(33,5,6,2),
(33,5,13,1),
(33,6,7,1),
(33,6,14,1),
(33,7,15,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (34,'Aniline','Aromatiques','AD',1,'','','62-53-3','c1c(N)cccc1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (34,34,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(34,0.2123,1.2014,-0.0310,6,0),
(34,0.9246,-0.0007,-0.0051,6,0),
(34,2.3132,-0.0016,-0.1876,7,0),
(34,0.2108,-1.2016,-0.0326,6,0),
(34,-1.1861,-1.2038,0.0112,6,0),
(34,-1.8840,0.0013,0.0403,6,0),
(34,-1.1844,1.2054,0.0127,6,0),
(34,0.7411,2.1488,-0.0871,1,0),
(34,2.7673,-0.8453,0.1473,1,0),
(34,2.7685,0.8408,0.1486,1,0),
(34,0.7377,-2.1499,-0.0905,1,0),
(34,-1.7271,-2.1461,0.0039,1,0),
(34,-2.9703,0.0021,0.0626,1,0),
(34,-1.7240,2.1486,0.0076,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(34,0,6,2),
(34,0,1,1),
(34,0,7,1),
(34,1,2,1),
(34,1,3,2),
(34,2,8,1),
(34,2,9,1),
(34,3,4,1),
(34,3,10,1),
(34,4,5,2),
(34,4,11,1),
(34,5,6,1),
(34,5,12,1),
(34,6,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (35,'Toluène','Aromatiques','AD',1,'','','108-88-3','c1c(C)cccc1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (35,35,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(35,0.0106,1.2112,0.0034,6,0),
(35,0.7218,0.0053,0.0025,6,0),
(35,2.2214,-0.0060,-0.0080,6,0),
(35,0.0129,-1.2032,0.0042,6,0),
(35,-1.3829,-1.2046,0.0048,6,0),
(35,-2.0817,0.0012,0.0037,6,0),
(35,-1.3853,1.2084,0.0041,6,0),
(35,0.5388,2.1618,0.0030,1,0),
(35,2.6020,-0.5345,0.8719,1,0),
(35,2.5878,-0.5015,-0.9128,1,0),
(35,2.6306,1.0095,0.0079,1,0),
(35,0.5467,-2.1509,0.0043,1,0),
(35,-1.9247,-2.1465,0.0050,1,0),
(35,-3.1683,0.0002,0.0020,1,0),
(35,-1.9293,2.1492,0.0041,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(35,0,6,2),
(35,0,1,1),
(35,0,7,1),
(35,1,2,1),
(35,1,3,2),
(35,2,8,1),
(35,2,9,1),
(35,2,10,1),
(35,3,4,1),
(35,3,11,1),
(35,4,5,2),
(35,4,12,1),
(35,5,6,1),
(35,5,13,1),
(35,6,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (36,'Nitrobenzène','Aromatiques','AD',1,'','','98-95-3','c1ccccc1[N+](=O)[O-]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (36,36,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(36,1.1991,0.2787,0.0017,6,0),
(36,0.6788,1.5739,0.0174,6,0),
(36,-0.7030,1.7733,0.0232,6,0),
(36,-1.5729,0.6812,0.0102,6,0),
(36,-1.0645,-0.6187,-0.0077,6,0),
(36,0.3231,-0.8153,-0.0108,6,0),
(36,0.8645,-2.1797,-0.0267,7,1),
(36,2.0969,-2.3119,-0.0290,8,0),
(36,0.0577,-3.1208,-0.0365,8,-1),
(36,2.2782,0.1402,-0.0007,1,0),
(36,1.3506,2.4296,0.0253,1,0),
(36,-1.1039,2.7846,0.0379,1,0),
(36,-2.6484,0.8443,0.0144,1,0),
(36,-1.7558,-1.4588,-0.0187,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(36,0,5,2),
(36,0,1,1),
(36,0,9,1),
(36,1,2,2),
(36,1,10,1),
(36,2,3,1),
(36,2,11,1),
(36,3,4,2),
(36,3,12,1),
(36,4,5,1),
(36,4,13,1),
(36,5,6,1),
(36,6,7,2),
(36,6,8,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (37,'Limonène','Alcenes','AD',1,'','','?','C1(C)=CCC(C(C)=C)CC1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (37,37,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(37,1.5587,0.1910,-0.9301,6,0),
(37,3.0583,0.1690,-0.9218,6,0),
(37,0.8657,1.3427,-1.0071,6,0),
(37,-0.6292,1.4137,-0.8740,6,0),
(37,-1.2703,0.1440,-0.2671,6,0),
(37,-1.2404,0.0390,1.2622,6,0),
(37,-2.3251,-0.7945,1.8963,6,0),
(37,-0.3486,0.6462,2.0627,6,0),
(37,-0.6526,-1.0943,-0.9395,6,0),
(37,0.8735,-1.1480,-0.7946,6,0),
(37,3.4204,-0.2968,0.0012,1,0),
(37,3.4396,-0.4015,-1.7747,1,0),
(37,3.4848,1.1765,-0.9698,1,0),
(37,1.3863,2.2908,-1.1141,1,0),
(37,-0.9012,2.2920,-0.2756,1,0),
(37,-1.0430,1.5826,-1.8763,1,0),
(37,-2.3317,0.1878,-0.5505,1,0),
(37,-1.8970,-1.6737,2.3868,1,0),
(37,-2.8732,-0.2042,2.6391,1,0),
(37,-3.0540,-1.1442,1.1590,1,0),
(37,0.4626,1.2563,1.6813,1,0),
(37,-0.3889,0.5301,3.1427,1,0),
(37,-1.0917,-2.0201,-0.5475,1,0),
(37,-0.9015,-1.0702,-2.0094,1,0),
(37,1.2663,-1.8333,-1.5587,1,0),
(37,1.1318,-1.5809,0.1798,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(37,0,9,1),
(37,0,1,1),
(37,0,2,2),
(37,1,10,1),
(37,1,11,1),
(37,1,12,1),
(37,2,3,1),
(37,2,13,1),
(37,3,4,1),
(37,3,14,1),
(37,3,15,1),
(37,4,5,1),
(37,4,8,1),
(37,4,16,1),
(37,5,6,1),
(37,5,7,2),
(37,6,17,1),
(37,6,18,1),
(37,6,19,1),
(37,7,20,1),
(37,7,21,1),
(37,8,9,1),
(37,8,22,1),
(37,8,23,1),
(37,9,24,1),
(37,9,25,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (38,'p-Anisaldéhyde','Aromatiques','AD',1,'','','123-11-5','COC1=CC=C(C=C1)C=O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (38,38,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(38,-0.0143,-0.2002,-3.1664,6,0),
(38,-0.9781,-0.3710,-2.1328,8,0),
(38,-0.5164,-0.2009,-0.8564,6,0),
(38,-1.4767,0.2048,0.0741,6,0),
(38,-1.1263,0.4024,1.4118,6,0),
(38,0.1877,0.1736,1.8213,6,0),
(38,1.1489,-0.2544,0.9027,6,0),
(38,0.7938,-0.4422,-0.4375,6,0),
(38,0.5752,0.3747,3.2299,6,0),
(38,-0.2203,0.7608,4.0775,8,0),
(38,-0.5400,-0.2539,-4.1246,1,0),
(38,0.7316,-1.0006,-3.1575,1,0),
(38,0.4623,0.7839,-3.0983,1,0),
(38,-2.5011,0.3776,-0.2461,1,0),
(38,-1.8793,0.7306,2.1264,1,0),
(38,2.1714,-0.4506,1.2138,1,0),
(38,1.5537,-0.7972,-1.1256,1,0),
(38,1.6275,0.1621,3.4871,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(38,0,1,1),
(38,0,10,1),
(38,0,11,1),
(38,0,12,1),
(38,1,2,1),
(38,2,7,1),
(38,2,3,2),
(38,3,4,1),
(38,3,13,1),
(38,4,5,2),
(38,4,14,1),
(38,5,6,1),
(38,5,8,1),
(38,6,7,2),
(38,6,15,1),
(38,7,16,1),
(38,8,9,2),
(38,8,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (39,'H+','Chimie minérale','AD',1,'','','?','[H+]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (39,39,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(39,0.0000,0.0000,0.0000,1,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (40,'H-','Chimie minérale','AD',1,'','','?','[H-]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (40,40,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(40,0.0000,0.0000,0.0000,1,-1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (41,'H2O','Chimie minérale','AD',1,'','','?','O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (41,41,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(41,-0.2296,-0.2960,0.1337,8,0),
(41,-0.5085,0.5498,-0.2482,1,0),
(41,0.7382,-0.2537,0.1146,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(41,0,1,1),
(41,0,2,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (42,'H2S','Chimie minérale','AD',1,'','','?','S','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (42,42,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(42,-0.3541,-0.3943,-0.3086,16,0),
(42,-0.6197,0.6407,0.5016,1,0),
(42,0.9737,-0.2465,-0.1929,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(42,0,1,1),
(42,0,2,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (43,'BH3','Chimie minérale','AD',1,'','','?','B','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (43,43,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(43,0.0000,0.0000,0.0000,5,0),
(43,-0.5905,0.6139,0.8182,1,0),
(43,-0.5905,-0.6139,-0.8181,1,0),
(43,1.1811,0.0000,0.0000,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(43,0,1,1),
(43,0,2,1),
(43,0,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (44,'NH3','Chimie minérale','AD',1,'','','?','N','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (44,44,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(44,-0.0985,0.1315,-0.2457,7,0),
(44,-0.4101,-0.8352,-0.1640,1,0),
(44,-0.4101,0.5998,0.6040,1,0),
(44,0.9188,0.1040,-0.1943,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(44,0,1,1),
(44,0,2,1),
(44,0,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (45,'PH3','Chimie minérale','AD',1,'','','?','P','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (45,45,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(45,-0.1877,-0.2441,0.4713,15,0),
(45,-0.5029,1.0957,0.1431,1,0),
(45,-0.5029,-0.7492,-0.8123,1,0),
(45,1.1935,-0.1025,0.1980,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(45,0,1,1),
(45,0,2,1),
(45,0,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (46,'CO','Diatomiques','AD',1,'','','?','[C]#[O]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (46,46,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(46,-0.5285,0.0000,0.0000,6,0),
(46,0.5285,0.0000,0.0000,8,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(46,0,1,3);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (47,'CN-','Diatomiques','AD',1,'','','?','[C-]#[N]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (47,47,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(47,-0.5567,0.0000,0.0000,6,-1),
(47,0.5567,0.0000,0.0000,7,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(47,0,1,3);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (48,'SCN-','Chimie minérale','AD',1,'','','?','[S-][C]#[N]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (48,48,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(48,-1.5602,0.0000,0.0000,16,-1),
(48,0.2001,0.0000,0.0000,6,0),
(48,1.3601,0.0000,0.0000,7,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(48,0,1,1),
(48,1,2,3);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (49,'NO2+','Chimie minérale','AD',1,'','','?','[O]=[N+]=[O]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (49,49,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(49,-1.3359,0.0000,0.0000,8,0),
(49,0.0000,0.0000,0.0000,7,1),
(49,1.3360,0.0000,0.0000,8,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(49,0,1,2),
(49,1,2,2);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (50,'NO2-','Chimie minérale','AD',1,'','','?','[O]=[N-][O]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (50,50,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(50,-1.0717,0.2180,-0.2823,8,0),
(50,0.2621,0.2634,-0.3411,7,-1),
(50,0.8095,-0.4814,0.6235,8,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(50,0,1,2),
(50,1,2,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (51,'NO3-','Chimie minérale','AD',1,'','','?','[O]=[N]([O])([O-])','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (51,51,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(51,-1.2422,0.0000,0.0000,8,0),
(51,0.0000,0.0000,0.0000,7,0),
(51,0.6211,-1.0045,-0.3850,8,0),
(51,0.6211,1.0045,0.3850,8,-1);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(51,0,1,2),
(51,1,2,1),
(51,1,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (52,'Chlorure de chloroéthanoyle','Chlorure_acides','AD',1,'','','?','ClCC(=O)Cl','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (52,52,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(52,-1.8992,0.5146,-0.3791,17,0),
(52,-0.1281,0.5545,-0.3218,6,0),
(52,0.3827,-0.7470,0.2476,6,0),
(52,0.6325,-1.7146,-0.4689,8,0),
(52,0.5617,-0.7000,1.9798,17,0),
(52,0.2569,0.6832,-1.3373,1,0),
(52,0.1937,1.4092,0.2794,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(52,0,1,1),
(52,1,2,1),
(52,1,5,1),
(52,1,6,1),
(52,2,3,2),
(52,2,4,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (53,'Cl2','Diatomiques','AD',1,'','','?','ClCl','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (53,53,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(53,-1.0060,0.0000,0.0000,17,0),
(53,1.0060,0.0000,0.0000,17,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(53,0,1,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (54,'ICl','Diatomiques','AD',1,'','','?','ICl','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (54,54,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(54,-1.2092,0.0000,0.0000,53,0),
(54,1.2092,0.0000,0.0000,17,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(54,0,1,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (55,'Ethanoate','Ions','AD',1,'','','?','CC(=O)[O-]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (55,55,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(55,0.2073,-0.5857,-0.1564,6,0),
(55,-0.2872,0.8031,0.2087,6,0),
(55,-1.0069,1.3654,-0.6626,8,0),
(55,0.0870,1.2178,1.3415,8,-1),
(55,-0.1488,-0.8883,-1.1458,1,0),
(55,-0.1529,-1.3124,0.5779,1,0),
(55,1.3013,-0.5998,-0.1633,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(55,0,1,1),
(55,0,4,1),
(55,0,5,1),
(55,0,6,1),
(55,1,2,2),
(55,1,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (56,'Propanone protonée','Ions','AD',1,'','','?','CC(=O[H+])C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (56,56,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(56,0.2766,0.5957,1.0956,6,0),
(56,-0.2142,-0.3059,0.0104,6,0),
(56,-0.9572,-1.3239,0.2859,8,0),
(56,-1.1496,-1.4262,1.2493,1,1),
(56,0.1415,-0.0529,-1.4168,6,0),
(56,-0.0823,0.2559,2.0692,1,0),
(56,-0.0799,1.6120,0.9088,1,0),
(56,1.3697,0.6033,1.0912,1,0),
(56,-0.2225,0.9345,-1.7116,1,0),
(56,1.2284,-0.0752,-1.5290,1,0),
(56,-0.3100,-0.8170,-2.0532,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(56,0,1,1),
(56,0,5,1),
(56,0,6,1),
(56,0,7,1),
(56,1,2,2),
(56,1,4,1),
(56,2,3,1),
(56,4,8,1),
(56,4,9,1),
(56,4,10,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (57,'Cation méthyle','Ions','AD',1,'','','?','[H][C+]([H])[H]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (57,57,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(57,-1.0206,0.0692,0.3542,1,0),
(57,0.0000,0.0000,0.0000,6,1),
(57,0.5103,-0.9547,0.0027,1,0),
(57,0.5103,0.8856,-0.3568,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(57,0,1,1),
(57,1,2,1),
(57,1,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (58,'Anion méthyle','Ions','AD',1,'','','?','[H][C-]([H])[H]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (58,58,-1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(58,-1.0207,0.2297,0.2783,1,0),
(58,0.0000,0.0000,0.0000,6,-1),
(58,0.5103,-0.8378,0.4577,1,0),
(58,0.5103,0.6082,-0.7359,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(58,0,1,1),
(58,1,2,1),
(58,1,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (59,'Radical méthyle','Ions','AD',1,'','','?','[H][C]([H])[H]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (59,59,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(59,-1.0207,0.3491,-0.0914,1,0),
(59,0.0000,0.0000,0.0000,6,0),
(59,0.5103,0.0628,0.9527,1,0),
(59,0.5103,-0.4118,-0.8613,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(59,0,1,1),
(59,1,2,1),
(59,1,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (60,'H4 plan carré','Fragments','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (60,60,0,'','','',0,0,0,1,5,'H1$H2$H3$H4$-0.53244#0.50000#0.50000#0.50000#0.50000_-0.40216#0.00000#0.70711#-0.70711#0.00000_-0.40216#0.70711#0.00000#0.00000#-0.70711_-0.33851#0.50000#-0.50000#-0.50000#0.50000');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(60,2.16,0.0,0.0,1,0),
(60,0.0,-2.16,0.0,1,0),
(60,0.0,2.16,0.0,1,0),
(60,-2.16,0.0,0.0,1,0);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (61,'H4 tétraédrique','Fragments','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (61,61,0,'','','',0,0,0,1,5,'H1$H2$H3$H4$-0.54887#0.50000#0.50000#0.50000#0.50000_-0.37583#0.70711#0.70711#0.00000#0.00000_-0.37583#0.00000#0.00000#0.70711#0.70711_-0.37474#0.50000#0.50000#-0.50000#-0.50000');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(61,1.602752,0.0,1.12226,1,0),
(61,-1.602752,0.0,1.12226,1,0),
(61,0.0,-1.602752,-1.12226,1,0),
(61,0.0,1.602752,-1.12226,1,0);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (62,'H6 octaédrique','Fragments','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (62,62,0,'','','',0,0,0,1,7,'H1$H2$H3$H4$H5$H6$-0.63238#0.40683#0.40895#0.40895#0.40683#0.40895#0.40895_-0.40216#0.70711#0.00000#0.00000#0.70711#0.00000#0.00000_-0.40162#0.00000#0.70711#0.00000#0.00000#0.00000#0.70711_-0.40162#0.00000#0.00000#0.70711#0.00000#0.70711#0.00000_-0.33804#0.57835#-0.28767#-0.28767#0.57835#-0.28767#-0.28767_-0.33709#0.00000#0.50000#-0.50000#0.00000#-0.50000#0.50000');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(62,0.0,0.0,2.16,1,0),
(62,2.16,0.0,0.0,1,0),
(62,0.0,-2.16,0.0,1,0),
(62,0.0,0.0,-2.16,1,0),
(62,0.0,2.16,0.0,1,0),
(62,-2.16,0.0,0.0,1,0);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (63,'CH2','Fragments','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (63,63,0,'','','',0,0,0,1,3,'C$H1$H2$-0.99403#0.86172/0.05497/0.00000/0.03174#0.35595#0.35595_-0.52777#0.00000/-0.36570/0.00000/0.63340#0.48222#-0.48222_-0.42277#-0.27377/0.77378/0.00000/0.44674#0.25172#0.25172_-0.37827#0.00000/0.00000/1.00000/0.00000#0.00000#0.00000_0.14997#-0.42718/-0.38501/0.00000/-0.22229#0.55672#0.55672_0.16403#0.00000/-0.34098/0.00000/0.59059#-0.51717#0.51717');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(63,0.0,0.0,0.0,6,0),
(63,0.0,0.0,1.08,1,0),
(63,0.935,0.0,-0.54,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(63,0,1,1),
(63,0,2,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (64,'CH3','Fragments','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (64,64,0,'','','',0,0,0,1,2,'C$H1$H2$H3$-1.04519#0.81544/0.00000/0.00000/-0.05813#0.33250#0.33250#0.33250_-0.50567#0.00000/0.00000/0.72707/0.00000#0.00000#-0.48548#0.48547_-0.50567#0.00000/0.72707/0.00000/0.00000#0.56058#-0.28029#-0.28029_-0.39211#0.24084/0.00000/0.00000/0.93881#-0.14217#-0.14217#-0.14217_0.16447#0.00000/0.68656/0.00000/0.00000#-0.59365#0.29682#0.29682_0.16447#0.00000/0.00000/0.68656/0.00000#0.00000#0.51412#-0.51412_0.17570#0.52636/0.00000/0.00000/-0.33950#-0.45007#-0.45007#-0.45007');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(64,0.0,0.0,0.0,6,0),
(64,1.018053,0.0,-0.360511,1,0),
(64,-0.509026,-0.88166,-0.360511,1,0),
(64,-0.509026,0.88166,-0.360511,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(64,0,1,1),
(64,0,2,1),
(64,0,3,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (65,'Chrome','Fragments','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (65,65,0,'','','',0,0,0,1,7,'Cr$-2.85#1/0/0/0/0/0/0/0/0_-1.630#0/1/0/0/0/0/0/0/0_-1.630#0/0/1/0/0/0/0/0/0_-1.630#0/0/0/1/0/0/0/0/0_0.396#0/0/0/0/1/0/0/0/0_0.396#0/0/0/0/0/1/0/0/0_0.396#0/0/0/0/0/0/1/0/0_0.396#0/0/0/0/0/0/0/1/0_0.396#0/0/0/0/0/0/0/0/1');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(65,0.0,0.0,0.0,24,0);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (66,'Fe(CO)5','Organométalliques','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (66,66,0,'','','',0,0,0,1,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(66,0.0,0.0,1.805745,6,0),
(66,0.0,0.0,2.967979,8,0),
(66,0.0,0.0,0.0,26,0),
(66,0.0,1.803641,0.0,6,0),
(66,0.0,2.968916,0.0,8,0),
(66,0.0,0.0,-1.805745,6,0),
(66,0.0,0.0,-2.967979,8,0),
(66,1.561999,-0.901821,0.0,6,0),
(66,2.571157,-1.484458,0.0,8,0),
(66,-1.561999,-0.901821,0.0,6,0),
(66,-2.571157,-1.484458,0.0,8,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(66,0,1,3),
(66,3,4,3),
(66,5,6,3),
(66,7,8,3),
(66,9,10,3),
(66,0,2,1),
(66,3,2,1),
(66,5,2,1),
(66,7,2,1),
(66,9,2,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (67,'2,4-pentandione','Carbonyles','AD',1,'','','123-54-6','CC(=O)CC(=O)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (67,67,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(67,-1.3411,1.4160,-0.8215,6,0),
(67,0.1178,1.2364,-0.4952,6,0),
(67,1.0010,1.6809,-1.2299,8,0),
(67,0.4650,0.4941,0.7660,6,0),
(67,0.0029,-0.9358,0.7374,6,0),
(67,-1.1158,-1.2490,1.1450,8,0),
(67,0.9321,-1.9511,0.1288,6,0),
(67,-1.4424,2.0437,-1.7107,1,0),
(67,-1.8469,1.9068,0.0134,1,0),
(67,-1.8001,0.4457,-1.0246,1,0),
(67,1.5491,0.5183,0.9212,1,0),
(67,0.0132,1.0067,1.6215,1,0),
(67,1.1267,-1.6950,-0.9153,1,0),
(67,1.8675,-1.9767,0.6932,1,0),
(67,0.4703,-2.9417,0.1706,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(67,0,1,1),
(67,0,7,1),
(67,0,8,1),
(67,0,9,1),
(67,1,2,2),
(67,1,3,1),
(67,3,4,1),
(67,3,10,1),
(67,3,11,1),
(67,4,5,2),
(67,4,6,1),
(67,6,12,1),
(67,6,13,1),
(67,6,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (68,'3-oxobutanoate d''éthyle','Carbonyles','AD',1,'','','141-97-9','CC(=O)CC(=O)CC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (68,68,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(68,-1.3575,0.2241,-2.2140,6,0),
(68,0.1100,0.4049,-1.9186,6,0),
(68,0.9736,-0.0199,-2.6873,8,0),
(68,0.4874,1.1521,-0.6704,6,0),
(68,-0.0187,0.4876,0.5799,6,0),
(68,-1.1511,0.7338,0.9995,8,0),
(68,0.8993,-0.5216,1.2453,6,0),
(68,0.2656,-1.1519,2.4735,6,0),
(68,-1.4777,-0.2961,-3.1684,1,0),
(68,-1.8426,1.2009,-2.2825,1,0),
(68,-1.8262,-0.3780,-1.4322,1,0),
(68,1.5772,1.2444,-0.6141,1,0),
(68,0.0868,2.1696,-0.7266,1,0),
(68,1.1452,-1.3015,0.5173,1,0),
(68,1.8211,-0.0061,1.5345,1,0),
(68,-0.6409,-1.7050,2.2059,1,0),
(68,0.9623,-1.8475,2.9509,1,0),
(68,-0.0135,-0.3890,3.2080,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(68,0,1,1),
(68,0,8,1),
(68,0,9,1),
(68,0,10,1),
(68,1,2,2),
(68,1,3,1),
(68,3,4,1),
(68,3,11,1),
(68,3,12,1),
(68,4,5,2),
(68,4,6,1),
(68,6,7,1),
(68,6,13,1),
(68,6,14,1),
(68,7,15,1),
(68,7,16,1),
(68,7,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (69,'Ibuprofène','Bio','AD',1,'','','15687-27-1','CC(C)CC1=CC=C(C=C1)C(C)C(=O)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (69,69,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(69,1.9914,2.6379,-0.3805,6,0),
(69,1.7465,2.4377,1.1183,6,0),
(69,2.2059,3.6790,1.8855,6,0),
(69,0.2650,2.1374,1.4350,6,0),
(69,-0.2509,0.8800,0.7746,6,0),
(69,-1.2906,0.9446,-0.1602,6,0),
(69,-1.7034,-0.2019,-0.8438,6,0),
(69,-1.0851,-1.4372,-0.6071,6,0),
(69,-0.0856,-1.5095,0.3732,6,0),
(69,0.3239,-0.3643,1.0587,6,0),
(69,-1.4774,-2.6517,-1.4275,6,0),
(69,-0.2916,-3.2050,-2.2230,6,0),
(69,-2.0896,-3.7454,-0.5752,6,0),
(69,-1.4946,-4.6078,0.0531,8,0),
(69,-3.4367,-3.6966,-0.5518,8,0),
(69,1.3981,3.4708,-0.7724,1,0),
(69,1.7374,1.7403,-0.9529,1,0),
(69,3.0479,2.8543,-0.5727,1,0),
(69,2.3668,1.5959,1.4512,1,0),
(69,1.6470,4.5682,1.5748,1,0),
(69,2.0641,3.5463,2.9629,1,0),
(69,3.2701,3.8704,1.7101,1,0),
(69,0.1301,2.0296,2.5191,1,0),
(69,-0.3523,2.9955,1.1373,1,0),
(69,-1.7712,1.8944,-0.3843,1,0),
(69,-2.4992,-0.1146,-1.5806,1,0),
(69,0.4008,-2.4567,0.6004,1,0),
(69,1.1170,-0.4479,1.7982,1,0),
(69,-2.2342,-2.3604,-2.1692,1,0),
(69,0.5138,-3.5613,-1.5709,1,0),
(69,-0.6036,-4.0529,-2.8427,1,0),
(69,0.1288,-2.4380,-2.8828,1,0),
(69,-3.6886,-4.4319,0.0464,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(69,0,1,1),
(69,0,15,1),
(69,0,16,1),
(69,0,17,1),
(69,1,2,1),
(69,1,3,1),
(69,1,18,1),
(69,2,19,1),
(69,2,20,1),
(69,2,21,1),
(69,3,4,1),
(69,3,22,1),
(69,3,23,1),
(69,4,9,1),
(69,4,5,2),
(69,5,6,1),
(69,5,24,1),
(69,6,7,2),
(69,6,25,1),
(69,7,8,1),
(69,7,10,1),
(69,8,9,2),
(69,8,26,1),
(69,9,27,1),
(69,10,11,1),
(69,10,12,1),
(69,10,28,1),
(69,11,29,1),
(69,11,30,1),
(69,11,31,1),
(69,12,13,2),
(69,12,14,1),
(69,14,32,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (70,'(+)-ibuprofène','Bio','AD',1,'','','51146-56-6','C[C@@H](C1=CC=C(C=C1)CC(C)C)C(=O)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (70,70,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(70,-0.8903,-3.4368,-2.1948,6,0),
(70,-1.2464,-3.0911,-0.7491,6,0),
(70,-0.7628,-1.7062,-0.3447,6,0),
(70,0.1237,-1.5532,0.7323,6,0),
(70,0.5097,-0.2805,1.1683,6,0),
(70,0.0216,0.8683,0.5360,6,0),
(70,-0.8292,0.7169,-0.5649,6,0),
(70,-1.2127,-0.5532,-1.0021,6,0),
(70,0.3279,2.2478,1.0701,6,0),
(70,1.8151,2.6471,1.0905,6,0),
(70,2.4332,2.6458,-0.3089,6,0),
(70,1.9582,4.0377,1.7178,6,0),
(70,-2.7438,-3.2771,-0.5535,6,0),
(70,-3.6343,-2.4540,-0.7083,8,0),
(70,-3.0646,-4.5499,-0.2324,8,0),
(70,-1.3287,-2.7279,-2.9055,1,0),
(70,0.1947,-3.4340,-2.3415,1,0),
(70,-1.2658,-4.4311,-2.4613,1,0),
(70,-0.7516,-3.8233,-0.0961,1,0),
(70,0.5061,-2.4234,1.2617,1,0),
(70,1.1729,-0.1946,2.0259,1,0),
(70,-1.2290,1.5893,-1.0773,1,0),
(70,-1.9053,-0.6281,-1.8384,1,0),
(70,-0.2370,2.9955,0.4971,1,0),
(70,-0.0753,2.2963,2.0910,1,0),
(70,2.3778,1.9407,1.7130,1,0),
(70,1.8382,3.2420,-1.0087,1,0),
(70,3.4462,3.0623,-0.2874,1,0),
(70,2.5074,1.6278,-0.7044,1,0),
(70,1.5703,4.0440,2.7421,1,0),
(70,3.0090,4.3432,1.7578,1,0),
(70,1.4087,4.7917,1.1433,1,0),
(70,-4.0431,-4.5309,-0.1685,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(70,0,15,1),
(70,0,16,1),
(70,0,17,1),
(70,1,0,1),
(70,1,2,1),
(70,1,12,1),
(70,1,18,1),
(70,2,7,1),
(70,2,3,2),
(70,3,4,1),
(70,3,19,1),
(70,4,5,2),
(70,4,20,1),
(70,5,6,1),
(70,5,8,1),
(70,6,7,2),
(70,6,21,1),
(70,7,22,1),
(70,8,9,1),
(70,8,23,1),
(70,8,24,1),
(70,9,10,1),
(70,9,11,1),
(70,9,25,1),
(70,10,26,1),
(70,10,27,1),
(70,10,28,1),
(70,11,29,1),
(70,11,30,1),
(70,11,31,1),
(70,12,13,2),
(70,12,14,1),
(70,14,32,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (71,'Acétate d''éthyle','Esters','AD',1,'','','141-78-6','CC(=O)OCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (71,71,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(71,0.3139,-2.0826,-1.1533,6,0),
(71,-0.3460,-0.8457,-0.6250,6,0),
(71,-1.2952,-0.2907,-1.1586,8,0),
(71,0.2472,-0.4634,0.5389,8,0),
(71,-0.3156,0.6945,1.1735,6,0),
(71,0.2444,1.9636,0.5582,6,0),
(71,0.0067,-2.2408,-2.1910,1,0),
(71,0.0135,-2.9446,-0.5530,1,0),
(71,1.4006,-1.9646,-1.1374,1,0),
(71,-1.4107,0.6743,1.1301,1,0),
(71,-0.0348,0.6457,2.2308,1,0),
(71,-0.0449,2.0522,-0.4938,1,0),
(71,-0.1184,2.8460,1.0928,1,0),
(71,1.3388,1.9558,0.5878,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(71,0,1,1),
(71,0,6,1),
(71,0,7,1),
(71,0,8,1),
(71,1,2,2),
(71,1,3,1),
(71,3,4,1),
(71,4,5,1),
(71,4,9,1),
(71,4,10,1),
(71,5,11,1),
(71,5,12,1),
(71,5,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (72,'Benzoate d''éthyle','Esters','AD',1,'','','93-89-0','c1(C(OCC)=O)ccccc1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (72,72,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(72,-0.7068,0.4703,0.2262,6,0),
(72,0.7701,0.3546,0.3632,6,0),
(72,1.1688,-0.9297,0.1743,8,0),
(72,2.5642,-1.1913,0.3856,6,0),
(72,3.3474,-1.0005,-0.8998,6,0),
(72,1.4994,1.2999,0.6229,8,0),
(72,-1.2902,1.7402,0.3388,6,0),
(72,-2.6747,1.8925,0.2310,6,0),
(72,-3.4832,0.7776,0.0130,6,0),
(72,-2.9122,-0.4895,-0.0972,6,0),
(72,-1.5276,-0.6451,0.0087,6,0),
(72,2.9656,-0.5679,1.1924,1,0),
(72,2.6476,-2.2319,0.7138,1,0),
(72,3.1638,-0.0149,-1.3381,1,0),
(72,4.4202,-1.1117,-0.7157,1,0),
(72,3.0459,-1.7440,-1.6450,1,0),
(72,-0.6684,2.6166,0.5139,1,0),
(72,-3.1216,2.8797,0.3196,1,0),
(72,-4.5613,0.8959,-0.0690,1,0),
(72,-3.5439,-1.3581,-0.2633,1,0),
(72,-1.1039,-1.6428,-0.0753,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(72,0,10,2),
(72,0,1,1),
(72,0,6,1),
(72,1,2,1),
(72,1,5,2),
(72,2,3,1),
(72,3,4,1),
(72,3,11,1),
(72,3,12,1),
(72,4,13,1),
(72,4,14,1),
(72,4,15,1),
(72,6,7,2),
(72,6,16,1),
(72,7,8,1),
(72,7,17,1),
(72,8,9,2),
(72,8,18,1),
(72,9,10,1),
(72,9,19,1),
(72,10,20,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (73,'Eugénol','Divers','AD',1,'','','97-53-0','c1(cc(ccc1O)CC=C)OC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (73,73,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(73,1.2420,-0.8356,-0.3438,6,0),
(73,-0.1640,-0.8113,-0.3748,6,0),
(73,-0.8925,0.3875,-0.3694,6,0),
(73,-0.1921,1.5948,-0.3184,6,0),
(73,1.2007,1.5923,-0.2762,6,0),
(73,1.9153,0.3888,-0.2933,6,0),
(73,3.2704,0.5428,-0.2513,8,0),
(73,-2.4020,0.3712,-0.3698,6,0),
(73,-2.9695,0.3850,1.0217,6,0),
(73,-3.7820,1.3370,1.5014,6,0),
(73,1.7262,-2.1091,-0.3604,8,0),
(73,3.1149,-2.3607,-0.2713,6,0),
(73,-0.6989,-1.7610,-0.3972,1,0),
(73,-0.7266,2.5427,-0.3018,1,0),
(73,1.7384,2.5365,-0.2356,1,0),
(73,3.6611,-0.1190,-0.8415,1,0),
(73,-2.7733,1.2194,-0.9586,1,0),
(73,-2.7607,-0.5281,-0.8871,1,0),
(73,-2.6941,-0.4456,1.6692,1,0),
(73,-4.1566,1.2855,2.5187,1,0),
(73,-4.0862,2.1859,0.8974,1,0),
(73,3.6154,-2.0770,-1.2016,1,0),
(73,3.5655,-1.8800,0.6015,1,0),
(73,3.2478,-3.4413,-0.1580,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(73,0,5,2),
(73,0,1,1),
(73,0,10,1),
(73,1,2,2),
(73,1,12,1),
(73,2,3,1),
(73,2,7,1),
(73,3,4,2),
(73,3,13,1),
(73,4,5,1),
(73,4,14,1),
(73,5,6,1),
(73,6,15,1),
(73,7,8,1),
(73,7,16,1),
(73,7,17,1),
(73,8,9,2),
(73,8,18,1),
(73,9,19,1),
(73,9,20,1),
(73,10,11,1),
(73,11,21,1),
(73,11,22,1),
(73,11,23,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (74,'1,1-diéthoxyéthane','Carbonyles','AD',1,'','','105-57-7','CCOC(C)OCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (74,74,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(74,-3.0446,0.9404,-0.8287,6,0),
(74,-1.7616,1.3863,-0.1542,6,0),
(74,-0.7804,0.3679,-0.3273,8,0),
(74,0.5109,0.7426,0.1481,6,0),
(74,0.5775,0.7761,1.6733,6,0),
(74,1.5288,-0.1054,-0.3901,8,0),
(74,1.3204,-1.4954,-0.1652,6,0),
(74,2.5073,-2.2403,-0.7515,6,0),
(74,-2.8924,0.8288,-1.9069,1,0),
(74,-3.8441,1.6682,-0.6614,1,0),
(74,-3.3665,-0.0347,-0.4468,1,0),
(74,-1.4175,2.3249,-0.6037,1,0),
(74,-1.9502,1.5455,0.9116,1,0),
(74,0.7520,1.7423,-0.2312,1,0),
(74,0.0958,-0.1051,2.1106,1,0),
(74,1.6148,0.8110,2.0245,1,0),
(74,0.0492,1.6496,2.0678,1,0),
(74,1.2536,-1.7105,0.9045,1,0),
(74,0.4021,-1.8263,-0.6612,1,0),
(74,3.4391,-1.9139,-0.2786,1,0),
(74,2.4005,-3.3198,-0.6112,1,0),
(74,2.6043,-2.0319,-1.8230,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(74,0,1,1),
(74,0,8,1),
(74,0,9,1),
(74,0,10,1),
(74,1,2,1),
(74,1,11,1),
(74,1,12,1),
(74,2,3,1),
(74,3,4,1),
(74,3,5,1),
(74,3,13,1),
(74,4,14,1),
(74,4,15,1),
(74,4,16,1),
(74,5,6,1),
(74,6,7,1),
(74,6,17,1),
(74,6,18,1),
(74,7,19,1),
(74,7,20,1),
(74,7,21,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (75,'Cyclopentène','Cycles','AD',1,'','','142-29-0','C1C=CCC1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (75,75,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(75,1.2418,-0.0230,-0.0971,6,0),
(75,0.4907,1.2582,0.0359,6,0),
(75,-0.8316,1.0637,0.0562,6,0),
(75,-1.1848,-0.3806,-0.0594,6,0),
(75,0.1618,-1.0866,0.1012,6,0),
(75,2.0249,-0.1116,0.6616,1,0),
(75,1.7002,-0.0957,-1.0885,1,0),
(75,0.9688,2.2274,0.0811,1,0),
(75,-1.5671,1.8537,0.1197,1,0),
(75,-1.6329,-0.5875,-1.0363,1,0),
(75,-1.8855,-0.6877,0.7231,1,0),
(75,0.2730,-1.9155,-0.6065,1,0),
(75,0.2405,-1.5146,1.1084,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(75,0,4,1),
(75,0,1,1),
(75,0,5,1),
(75,0,6,1),
(75,1,2,2),
(75,1,7,1),
(75,2,3,1),
(75,2,8,1),
(75,3,4,1),
(75,3,9,1),
(75,3,10,1),
(75,4,11,1),
(75,4,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (76,'Cyclopenténone','Carbonyles','AD',1,'','','930-30-3','C1C=CC(=O)C1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (76,76,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(76,0.9917,0.5403,0.1124,6,0),
(76,0.8428,-0.9474,0.0884,6,0),
(76,-0.4160,-1.3779,-0.0242,6,0),
(76,-1.2495,-0.1716,-0.1034,6,0),
(76,-2.4667,-0.2122,-0.1883,8,0),
(76,-0.4209,1.0797,-0.0839,6,0),
(76,1.6590,0.8836,-0.6845,1,0),
(76,1.4080,0.8683,1.0707,1,0),
(76,1.6937,-1.6125,0.1666,1,0),
(76,-0.7980,-2.3824,-0.0578,1,0),
(76,-0.7239,1.7277,0.7424,1,0),
(76,-0.5203,1.6047,-1.0383,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(76,0,5,1),
(76,0,1,1),
(76,0,6,1),
(76,0,7,1),
(76,1,2,2),
(76,1,8,1),
(76,2,3,1),
(76,2,9,1),
(76,3,4,2),
(76,3,5,1),
(76,5,10,1),
(76,5,11,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (77,'Butanoate d''éthyle','Esters','AD',1,'','','105-54-4','CCCC(=O)OCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (77,77,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(77,-0.0863,2.0260,-1.6190,6,0),
(77,-0.3947,0.6936,-2.2876,6,0),
(77,0.2090,-0.4974,-1.5485,6,0),
(77,-0.3540,-0.6926,-0.1595,6,0),
(77,-1.4885,-0.4019,0.1881,8,0),
(77,0.5869,-1.2838,0.6308,8,0),
(77,0.1845,-1.5837,1.9748,6,0),
(77,0.3508,-0.3669,2.8645,6,0),
(77,-0.6222,2.1270,-0.6702,1,0),
(77,-0.3974,2.8521,-2.2665,1,0),
(77,0.9850,2.1336,-1.4228,1,0),
(77,-1.4804,0.5773,-2.3808,1,0),
(77,0.0141,0.7110,-3.3049,1,0),
(77,0.0142,-1.4182,-2.1103,1,0),
(77,1.2950,-0.3660,-1.4823,1,0),
(77,-0.8415,-1.9687,2.0044,1,0),
(77,0.8395,-2.3875,2.3288,1,0),
(77,-0.3265,0.4375,2.5611,1,0),
(77,0.1427,-0.6196,3.9083,1,0),
(77,1.3693,0.0287,2.7923,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(77,0,1,1),
(77,0,8,1),
(77,0,9,1),
(77,0,10,1),
(77,1,2,1),
(77,1,11,1),
(77,1,12,1),
(77,2,3,1),
(77,2,13,1),
(77,2,14,1),
(77,3,4,2),
(77,3,5,1),
(77,5,6,1),
(77,6,7,1),
(77,6,15,1),
(77,6,16,1),
(77,7,17,1),
(77,7,18,1),
(77,7,19,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (78,'1-bromobutane','RX','AD',1,'','','109-65-9','CCCCBr','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (78,78,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(78,0.2610,-1.5913,0.5021,6,0),
(78,-0.2475,-0.2489,1.0045,6,0),
(78,0.2102,0.9371,0.1527,6,0),
(78,-0.3005,0.8785,-1.2775,6,0),
(78,0.2602,2.4780,-2.2399,35,0),
(78,-0.1757,-1.8475,-0.4676,1,0),
(78,-0.0119,-2.3837,1.2065,1,0),
(78,1.3509,-1.5870,0.4018,1,0),
(78,-1.3425,-0.2703,1.0548,1,0),
(78,0.1136,-0.0996,2.0292,1,0),
(78,-0.1430,1.8588,0.6323,1,0),
(78,1.3067,0.9877,0.1588,1,0),
(78,0.1106,0.0336,-1.8351,1,0),
(78,-1.3926,0.8542,-1.3230,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(78,0,1,1),
(78,0,5,1),
(78,0,6,1),
(78,0,7,1),
(78,1,2,1),
(78,1,8,1),
(78,1,9,1),
(78,2,3,1),
(78,2,10,1),
(78,2,11,1),
(78,3,4,1),
(78,3,12,1),
(78,3,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (79,'3-bromopropène','Alcenes','AD',1,'','','106-95-6','C=CCBr','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (79,79,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(79,1.1769,0.6456,0.5224,6,0),
(79,0.4549,-0.2926,-0.1046,6,0),
(79,-1.0366,-0.3380,-0.1113,6,0),
(79,-1.6420,-0.2168,-1.9541,35,0),
(79,0.7098,1.4582,1.0702,1,0),
(79,2.2623,0.6210,0.4946,1,0),
(79,0.9762,-1.0873,-0.6346,1,0),
(79,-1.4059,-1.2850,0.2893,1,0),
(79,-1.4953,0.4947,0.4283,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(79,0,1,2),
(79,0,4,1),
(79,0,5,1),
(79,1,2,1),
(79,1,6,1),
(79,2,3,1),
(79,2,7,1),
(79,2,8,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (80,'4-méthylpentan-2-one','Carbonyles','AD',1,'','','108-10-1','CC(C)CC(=O)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (80,80,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(80,1.6107,-0.4512,0.7054,6,0),
(80,0.9357,0.0946,-0.5555,6,0),
(80,1.3437,-0.7574,-1.7597,6,0),
(80,-0.5965,0.1193,-0.4350,6,0),
(80,-1.1181,0.9857,0.6989,6,0),
(80,-0.5218,1.9860,1.0913,8,0),
(80,-2.4255,0.5663,1.3252,6,0),
(80,1.1675,-1.4029,1.0167,1,0),
(80,1.5239,0.2541,1.5376,1,0),
(80,2.6800,-0.6176,0.5331,1,0),
(80,1.3011,1.1160,-0.7217,1,0),
(80,1.0077,-1.7938,-1.6435,1,0),
(80,0.9115,-0.3609,-2.6841,1,0),
(80,2.4326,-0.7681,-1.8782,1,0),
(80,-1.0354,0.5190,-1.3589,1,0),
(80,-0.9767,-0.8999,-0.3047,1,0),
(80,-3.0979,0.1640,0.5636,1,0),
(80,-2.2369,-0.1890,2.0908,1,0),
(80,-2.9062,1.4365,1.7796,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(80,0,1,1),
(80,0,7,1),
(80,0,8,1),
(80,0,9,1),
(80,1,2,1),
(80,1,3,1),
(80,1,10,1),
(80,2,11,1),
(80,2,12,1),
(80,2,13,1),
(80,3,4,1),
(80,3,14,1),
(80,3,15,1),
(80,4,5,2),
(80,4,6,1),
(80,6,16,1),
(80,6,17,1),
(80,6,18,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (81,'6-méthyl-5-heptén-2-one','Carbonyles','AD',1,'','','110-93-0','CC(=O)CCC=C(C)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (81,81,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(81,-0.3658,-1.4680,3.7113,6,0),
(81,-0.8829,-1.3088,2.3045,6,0),
(81,-1.8038,-2.0123,1.8887,8,0),
(81,-0.2470,-0.2131,1.4717,6,0),
(81,-0.8589,-0.1156,0.0744,6,0),
(81,-0.2067,0.9907,-0.7131,6,0),
(81,0.4331,0.8740,-1.8931,6,0),
(81,1.0821,2.0657,-2.5431,6,0),
(81,0.5563,-0.4216,-2.6456,6,0),
(81,-0.6078,-2.4692,4.0788,1,0),
(81,-0.8293,-0.7187,4.3574,1,0),
(81,0.7210,-1.3521,3.7266,1,0),
(81,-0.3751,0.7341,2.0091,1,0),
(81,0.8257,-0.4274,1.3972,1,0),
(81,-0.7691,-1.0820,-0.4339,1,0),
(81,-1.9323,0.0963,0.1513,1,0),
(81,-0.2763,1.9774,-0.2558,1,0),
(81,2.1455,1.8676,-2.7152,1,0),
(81,0.6066,2.2833,-3.5046,1,0),
(81,1.0127,2.9651,-1.9220,1,0),
(81,1.1192,-1.1578,-2.0638,1,0),
(81,-0.4326,-0.8269,-2.8848,1,0),
(81,1.0847,-0.2804,-3.5951,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(81,0,1,1),
(81,0,9,1),
(81,0,10,1),
(81,0,11,1),
(81,1,2,2),
(81,1,3,1),
(81,3,4,1),
(81,3,12,1),
(81,3,13,1),
(81,4,5,1),
(81,4,14,1),
(81,4,15,1),
(81,5,6,2),
(81,5,16,1),
(81,6,7,1),
(81,6,8,1),
(81,7,17,1),
(81,7,18,1),
(81,7,19,1),
(81,8,20,1),
(81,8,21,1),
(81,8,22,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (82,'Butanone','Carbonyles','AD',1,'','','78-92-3','CCC(=O)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (82,82,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(82,0.2269,-0.7423,1.7396,6,0),
(82,-0.2286,0.2194,0.6568,6,0),
(82,0.2407,-0.1953,-0.7247,6,0),
(82,0.9402,-1.1877,-0.9201,8,0),
(82,-0.1861,0.6878,-1.8672,6,0),
(82,-0.1138,-1.7619,1.5309,1,0),
(82,-0.1729,-0.4403,2.7125,1,0),
(82,1.3196,-0.7625,1.8103,1,0),
(82,-1.3227,0.2647,0.6459,1,0),
(82,0.1618,1.2210,0.8664,1,0),
(82,-1.2769,0.7528,-1.8939,1,0),
(82,0.2493,1.6825,-1.7435,1,0),
(82,0.1628,0.2621,-2.8124,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(82,0,1,1),
(82,0,5,1),
(82,0,6,1),
(82,0,7,1),
(82,1,2,1),
(82,1,8,1),
(82,1,9,1),
(82,2,3,2),
(82,2,4,1),
(82,4,10,1),
(82,4,11,1),
(82,4,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (83,'Malonate d''éthyle','Esters','AD',1,'','','105-53-3','CCOC(=O)CC(=O)OCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (83,83,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(83,-1.4040,1.9298,-2.1181,6,0),
(83,-1.3188,0.6248,-2.8914,6,0),
(83,-0.8148,-0.4022,-2.0273,8,0),
(83,0.5399,-0.4532,-1.8999,6,0),
(83,1.3419,0.0939,-2.6467,8,0),
(83,0.9293,-1.2698,-0.7109,6,0),
(83,0.4029,-0.6909,0.5676,6,0),
(83,-0.2266,0.3531,0.6718,8,0),
(83,0.7360,-1.4989,1.6141,8,0),
(83,0.2181,-1.0906,2.8909,6,0),
(83,1.0589,0.0185,3.4975,6,0),
(83,-2.0006,1.7996,-1.2101,1,0),
(83,-1.8530,2.7198,-2.7268,1,0),
(83,-0.4097,2.2596,-1.7971,1,0),
(83,-2.3213,0.3182,-3.2079,1,0),
(83,-0.7076,0.7291,-3.7947,1,0),
(83,0.5554,-2.2891,-0.8487,1,0),
(83,2.0232,-1.2965,-0.6554,1,0),
(83,-0.8339,-0.7955,2.8037,1,0),
(83,0.2506,-1.9708,3.5415,1,0),
(83,1.0294,0.9237,2.8831,1,0),
(83,0.6965,0.2722,4.4980,1,0),
(83,2.1081,-0.2854,3.5657,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(83,0,1,1),
(83,0,11,1),
(83,0,12,1),
(83,0,13,1),
(83,1,2,1),
(83,1,14,1),
(83,1,15,1),
(83,2,3,1),
(83,3,4,2),
(83,3,5,1),
(83,5,6,1),
(83,5,16,1),
(83,5,17,1),
(83,6,7,2),
(83,6,8,1),
(83,8,9,1),
(83,9,10,1),
(83,9,18,1),
(83,9,19,1),
(83,10,20,1),
(83,10,21,1),
(83,10,22,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (84,'Méthacrylate de méthyle','Alcenes','AD',1,'','','80-62-6','C=C(C)C(=O)OC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (84,84,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(84,0.5759,-1.0116,1.9966,6,0),
(84,-0.0935,-0.4849,0.9571,6,0),
(84,-1.5886,-0.4523,0.8928,6,0),
(84,0.7065,0.0835,-0.1648,6,0),
(84,1.9281,0.1016,-0.2000,8,0),
(84,-0.1147,0.5720,-1.1294,8,0),
(84,0.5807,1.1360,-2.2422,6,0),
(84,0.0575,-1.4425,2.8468,1,0),
(84,1.6628,-1.0267,2.0263,1,0),
(84,-1.9511,0.5786,0.8279,1,0),
(84,-1.9511,-1.0097,0.0232,1,0),
(84,-2.0422,-0.9030,1.7824,1,0),
(84,1.1952,1.9831,-1.9216,1,0),
(84,1.1952,0.3762,-2.7359,1,0),
(84,-0.1613,1.4990,-2.9589,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(84,0,1,2),
(84,0,7,1),
(84,0,8,1),
(84,1,2,1),
(84,1,3,1),
(84,2,9,1),
(84,2,10,1),
(84,2,11,1),
(84,3,4,2),
(84,3,5,1),
(84,5,6,1),
(84,6,12,1),
(84,6,13,1),
(84,6,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (85,'Pentan-2-one','Carbonyles','AD',1,'','','107-87-9','CC(=O)CCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (85,85,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(85,0.5143,-1.0164,-2.0821,6,0),
(85,-0.4010,-0.3934,-1.0627,6,0),
(85,-1.5338,-0.8324,-0.8716,8,0),
(85,0.1470,0.8060,-0.3097,6,0),
(85,-0.4569,0.9828,1.0805,6,0),
(85,-0.0713,-0.1407,2.0326,6,0),
(85,-0.0555,-1.6898,-2.7290,1,0),
(85,1.2960,-1.5827,-1.5699,1,0),
(85,0.9622,-0.2358,-2.7032,1,0),
(85,1.2351,0.7043,-0.2267,1,0),
(85,-0.0610,1.6916,-0.9194,1,0),
(85,-0.0993,1.9323,1.4968,1,0),
(85,-1.5496,1.0501,1.0205,1,0),
(85,1.0144,-0.2775,2.0633,1,0),
(85,-0.4122,0.0904,3.0466,1,0),
(85,-0.5282,-1.0891,1.7339,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(85,0,1,1),
(85,0,6,1),
(85,0,7,1),
(85,0,8,1),
(85,1,2,2),
(85,1,3,1),
(85,3,4,1),
(85,3,9,1),
(85,3,10,1),
(85,4,5,1),
(85,4,11,1),
(85,4,12,1),
(85,5,13,1),
(85,5,14,1),
(85,5,15,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (86,'Pentan-3-one','Carbonyles','AD',1,'','','96-22-0','CCC(=O)CC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (86,86,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(86,-2.1365,-0.5013,-1.2865,6,0),
(86,-0.6240,-0.4782,-1.1562,6,0),
(86,-0.1694,0.0766,0.1827,6,0),
(86,-0.9693,0.4407,1.0451,8,0),
(86,1.3330,0.1546,0.3918,6,0),
(86,1.6963,0.7023,1.7608,6,0),
(86,-2.5897,-1.1086,-0.4957,1,0),
(86,-2.4324,-0.9210,-2.2525,1,0),
(86,-2.5512,0.5095,-1.2103,1,0),
(86,-0.2307,-1.4952,-1.2570,1,0),
(86,-0.1969,0.1443,-1.9498,1,0),
(86,1.7494,-0.8515,0.2769,1,0),
(86,1.7539,0.8006,-0.3855,1,0),
(86,1.3037,0.0597,2.5560,1,0),
(86,2.7827,0.7627,1.8742,1,0),
(86,1.2804,1.7050,1.9059,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(86,0,1,1),
(86,0,6,1),
(86,0,7,1),
(86,0,8,1),
(86,1,2,1),
(86,1,9,1),
(86,1,10,1),
(86,2,3,2),
(86,2,4,1),
(86,4,5,1),
(86,4,11,1),
(86,4,12,1),
(86,5,13,1),
(86,5,14,1),
(86,5,15,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (87,'Acétate de vinyle','Alcenes','AD',1,'','','108-05-4','C=COC(C)=O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (87,87,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(87,-0.3106,-2.2234,0.5545,6,0),
(87,0.7332,-1.4143,0.3528,6,0),
(87,0.7439,-0.0519,0.0129,8,0),
(87,-0.3730,0.7178,-0.1789,6,0),
(87,0.0410,2.1191,-0.5285,6,0),
(87,-1.5431,0.3705,-0.0924,8,0),
(87,-1.3404,-1.8961,0.4728,1,0),
(87,-0.1490,-3.2651,0.8144,1,0),
(87,1.7606,-1.7518,0.4369,1,0),
(87,-0.3466,2.3740,-1.5181,1,0),
(87,-0.3466,2.8089,0.2253,1,0),
(87,1.1309,2.2125,-0.5518,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(87,0,1,2),
(87,0,6,1),
(87,0,7,1),
(87,1,2,1),
(87,1,8,1),
(87,2,3,1),
(87,3,4,1),
(87,3,5,2),
(87,4,9,1),
(87,4,10,1),
(87,4,11,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (88,'Aspirine','Drogues','AD',1,'','','50-78-2','CC(=O)OC1=CC=CC=C1C(=O)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (88,88,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(88,2.3969,-0.3492,-2.5175,6,0),
(88,1.5143,-0.7873,-1.3863,6,0),
(88,1.4839,-1.9289,-0.9456,8,0),
(88,0.7671,0.2970,-0.9385,8,0),
(88,0.1018,0.1240,0.2863,6,0),
(88,0.8816,-0.1749,1.4150,6,0),
(88,0.2947,-0.2463,2.6762,6,0),
(88,-1.0670,0.0002,2.8202,6,0),
(88,-1.8430,0.3128,1.7010,6,0),
(88,-1.2696,0.3833,0.4183,6,0),
(88,-2.1880,0.7485,-0.6920,6,0),
(88,-3.3570,1.0657,-0.5590,8,0),
(88,-1.6404,0.6956,-1.9169,8,0),
(88,3.3338,-0.9131,-2.4749,1,0),
(88,2.6519,0.7096,-2.4121,1,0),
(88,1.8968,-0.5216,-3.4717,1,0),
(88,1.9496,-0.3520,1.3166,1,0),
(88,0.9035,-0.4861,3.5446,1,0),
(88,-1.5255,-0.0438,3.8050,1,0),
(88,-2.9055,0.5120,1.8374,1,0),
(88,-2.3799,0.9535,-2.5064,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(88,0,1,1),
(88,0,13,1),
(88,0,14,1),
(88,0,15,1),
(88,1,2,2),
(88,1,3,1),
(88,3,4,1),
(88,4,9,1),
(88,4,5,2),
(88,5,6,1),
(88,5,16,1),
(88,6,7,2),
(88,6,17,1),
(88,7,8,1),
(88,7,18,1),
(88,8,9,2),
(88,8,19,1),
(88,9,10,1),
(88,10,11,2),
(88,10,12,1),
(88,12,20,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (89,'Paracétamol','Drogues','AD',1,'','','103-90-2','CC(=O)NC1=CC=C(C=C1)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (89,89,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(89,-2.4853,0.5868,2.6942,6,0),
(89,-1.7353,-0.2036,1.6538,6,0),
(89,-2.0489,-1.3607,1.4007,8,0),
(89,-0.6995,0.5190,1.0889,7,0),
(89,0.1116,0.1214,0.0059,6,0),
(89,1.2443,0.8966,-0.2792,6,0),
(89,2.0896,0.5641,-1.3453,6,0),
(89,1.7875,-0.5396,-2.1363,6,0),
(89,0.6613,-1.3075,-1.8775,6,0),
(89,-0.1744,-0.9783,-0.8055,6,0),
(89,2.5738,-0.9042,-3.1863,8,0),
(89,-3.3913,0.0453,2.9794,1,0),
(89,-2.7792,1.5596,2.2884,1,0),
(89,-1.8571,0.7256,3.5785,1,0),
(89,-0.4559,1.3946,1.5358,1,0),
(89,1.4932,1.7613,0.3297,1,0),
(89,2.9692,1.1685,-1.5383,1,0),
(89,0.4249,-2.1612,-2.5051,1,0),
(89,-1.0544,-1.5938,-0.6438,1,0),
(89,3.3260,-0.2934,-3.2371,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(89,0,1,1),
(89,0,11,1),
(89,0,12,1),
(89,0,13,1),
(89,1,2,2),
(89,1,3,1),
(89,3,4,1),
(89,3,14,1),
(89,4,9,1),
(89,4,5,2),
(89,5,6,1),
(89,5,15,1),
(89,6,7,2),
(89,6,16,1),
(89,7,8,1),
(89,7,10,1),
(89,8,9,2),
(89,8,17,1),
(89,9,18,1),
(89,10,19,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (90,'L(-)-Proline','Bio','AD',1,'','','147-85-3','C1C[C@H](NC1)C(=O)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (90,90,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(90,1.6371,0.5584,-0.3011,6,0),
(90,0.8751,-0.7083,0.0260,6,0),
(90,-0.5116,-0.4107,-0.5073,6,0),
(90,-0.7242,1.0234,-0.1768,7,0),
(90,0.5959,1.6639,-0.2150,6,0),
(90,-1.5592,-1.3132,0.1332,6,0),
(90,-1.8331,-2.4514,-0.2136,8,0),
(90,-2.1497,-0.7773,1.2262,8,0),
(90,2.4777,0.7201,0.3803,1,0),
(90,2.0331,0.4984,-1.3221,1,0),
(90,0.8613,-0.8740,1.1109,1,0),
(90,1.3235,-1.5906,-0.4411,1,0),
(90,-0.5690,-0.5253,-1.5956,1,0),
(90,-1.0848,1.0552,0.7830,1,0),
(90,0.7424,2.2704,0.6853,1,0),
(90,0.6684,2.3325,-1.0791,1,0),
(90,-2.7826,-1.4709,1.5075,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(90,0,4,1),
(90,0,1,1),
(90,0,8,1),
(90,0,9,1),
(90,1,2,1),
(90,1,10,1),
(90,1,11,1),
(90,2,3,1),
(90,2,12,1),
(90,2,5,1),
(90,3,4,1),
(90,3,13,1),
(90,4,14,1),
(90,4,15,1),
(90,5,6,2),
(90,5,7,1),
(90,7,16,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (91,'L(+)-Alanine','Bio','AD',1,'','','56-41-7','C[C@@H](C(=O)O)N','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (91,91,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(91,-1.3546,-0.5237,-0.1367,6,0),
(91,0.1676,-0.5018,-0.1357,6,0),
(91,0.6934,0.9321,-0.2563,6,0),
(91,1.4043,1.5140,0.5498,8,0),
(91,0.3295,1.5379,-1.4037,8,0),
(91,0.6612,-1.1258,1.1130,7,0),
(91,-1.7651,0.0766,0.6835,1,0),
(91,-1.7521,-0.1130,-1.0712,1,0),
(91,-1.7343,-1.5463,-0.0360,1,0),
(91,0.5602,-1.0775,-0.9806,1,0),
(91,0.7491,2.4224,-1.3508,1,0),
(91,1.6806,-1.0466,1.1245,1,0),
(91,0.3596,-0.5477,1.9006,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(91,0,6,1),
(91,0,7,1),
(91,0,8,1),
(91,1,0,1),
(91,1,2,1),
(91,1,5,1),
(91,1,9,1),
(91,2,3,2),
(91,2,4,1),
(91,4,10,1),
(91,5,11,1),
(91,5,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (92,'L(+)-Valine','Bio','AD',1,'','','72-18-4','CC(C)[C@@H](C(=O)O)N','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (92,92,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(92,1.3217,-1.1982,-0.2065,6,0),
(92,0.7362,0.2150,-0.0937,6,0),
(92,1.2605,1.0549,-1.2668,6,0),
(92,-0.8097,0.2027,-0.0469,6,0),
(92,-1.3312,-0.5996,1.1552,6,0),
(92,-1.5660,-0.1598,2.2709,8,0),
(92,-1.5470,-1.8991,0.8741,8,0),
(92,-1.3351,1.5885,0.0520,7,0),
(92,0.9275,-1.7221,-1.0843,1,0),
(92,1.0971,-1.7962,0.6815,1,0),
(92,2.4131,-1.1604,-0.2975,1,0),
(92,1.1200,0.6552,0.8372,1,0),
(92,0.8998,0.6631,-2.2240,1,0),
(92,0.9481,2.1008,-1.1868,1,0),
(92,2.3558,1.0469,-1.2904,1,0),
(92,-1.2221,-0.2376,-0.9624,1,0),
(92,-1.8824,-2.2739,1.7156,1,0),
(92,-2.3529,1.5471,0.1203,1,0),
(92,-1.0337,1.9728,0.9518,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(92,0,1,1),
(92,0,8,1),
(92,0,9,1),
(92,0,10,1),
(92,1,2,1),
(92,1,3,1),
(92,1,11,1),
(92,2,12,1),
(92,2,13,1),
(92,2,14,1),
(92,3,4,1),
(92,3,7,1),
(92,3,15,1),
(92,4,5,2),
(92,4,6,1),
(92,6,16,1),
(92,7,17,1),
(92,7,18,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (93,'4-bromoaniline','Aromatiques','AD',1,'','','106-40-1','C1=CC(=CC=C1N)Br','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (93,93,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(93,-0.2762,-1.2005,-0.0325,6,0),
(93,1.1211,-1.2162,0.0148,6,0),
(93,1.8227,-0.0142,0.0434,6,0),
(93,1.1398,1.1986,0.0133,6,0),
(93,-0.2574,1.2045,-0.0341,6,0),
(93,-0.9793,0.0076,-0.0078,6,0),
(93,-2.3664,0.0183,-0.1935,7,0),
(93,3.7120,-0.0287,0.0891,35,0),
(93,-0.8123,-2.1440,-0.0909,1,0),
(93,1.6465,-2.1671,0.0113,1,0),
(93,1.6799,2.1412,0.0086,1,0),
(93,-0.7790,2.1563,-0.0938,1,0),
(93,-2.8194,0.8648,0.1355,1,0),
(93,-2.8326,-0.8208,0.1362,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(93,0,5,1),
(93,0,1,2),
(93,0,8,1),
(93,1,2,1),
(93,1,9,1),
(93,2,3,2),
(93,2,7,1),
(93,3,4,1),
(93,3,10,1),
(93,4,5,2),
(93,4,11,1),
(93,5,6,1),
(93,6,12,1),
(93,6,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (94,'Anhydride éthanoïque','Anhydrides_acides','AD',1,'','','108-24-7','CC(=O)OC(=O)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (94,94,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(94,0.3520,-1.4102,1.8447,6,0),
(94,-0.2625,-1.1621,0.4966,6,0),
(94,-0.9506,-1.9939,-0.0744,8,0),
(94,0.0816,0.0844,0.0798,8,0),
(94,-0.3861,0.4901,-1.1298,6,0),
(94,-1.0905,-0.1209,-1.9181,8,0),
(94,0.1054,1.8839,-1.3984,6,0),
(94,0.0787,-2.4130,2.1868,1,0),
(94,-0.0275,-0.6831,2.5670,1,0),
(94,1.4411,-1.3538,1.7742,1,0),
(94,-0.2709,2.5663,-0.6322,1,0),
(94,1.1978,1.8956,-1.4251,1,0),
(94,-0.2680,2.2167,-2.3717,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(94,0,1,1),
(94,0,7,1),
(94,0,8,1),
(94,0,9,1),
(94,1,2,2),
(94,1,3,1),
(94,3,4,1),
(94,4,5,2),
(94,4,6,1),
(94,6,10,1),
(94,6,11,1),
(94,6,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (95,'1,3-diméthylbenzène (méta xylène)','Aromatiques','AD',1,'','','108-38-3','CC1=CC(=CC=C1)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (95,95,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(95,2.5120,0.8921,0.0077,6,0),
(95,1.2196,0.1302,0.0022,6,0),
(95,-0.0021,0.8189,-0.0022,6,0),
(95,-1.2201,0.1236,-0.0035,6,0),
(95,-1.2053,-1.2749,-0.0035,6,0),
(95,0.0054,-1.9671,0.0010,6,0),
(95,1.2126,-1.2683,0.0046,6,0),
(95,-2.5170,0.8778,-0.0082,6,0),
(95,2.5790,1.5301,-0.8792,1,0),
(95,2.5798,1.5137,0.9062,1,0),
(95,3.3748,0.2177,0.0008,1,0),
(95,-0.0049,1.9073,-0.0040,1,0),
(95,-2.1367,-1.8362,-0.0062,1,0),
(95,0.0084,-3.0535,0.0017,1,0),
(95,2.1467,-1.8247,0.0090,1,0),
(95,-2.5788,1.5283,0.8703,1,0),
(95,-2.5969,1.4864,-0.9145,1,0),
(95,-3.3759,0.1992,0.0179,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(95,0,1,1),
(95,0,8,1),
(95,0,9,1),
(95,0,10,1),
(95,1,6,1),
(95,1,2,2),
(95,2,3,1),
(95,2,11,1),
(95,3,4,2),
(95,3,7,1),
(95,4,5,1),
(95,4,12,1),
(95,5,6,2),
(95,5,13,1),
(95,6,14,1),
(95,7,15,1),
(95,7,16,1),
(95,7,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (96,'1,2-diméthylbenzène (ortho xylène)','Aromatiques','AD',1,'','','95-47-6','CC1=CC=CC=C1C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (96,96,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(96,1.5024,1.5323,-0.0081,6,0),
(96,0.2395,0.7163,-0.0003,6,0),
(96,-0.9982,1.3823,0.0051,6,0),
(96,-2.1974,0.6701,0.0029,6,0),
(96,-2.1773,-0.7197,-0.0061,6,0),
(96,-0.9576,-1.3953,-0.0062,6,0),
(96,0.2601,-0.6924,-0.0005,6,0),
(96,1.5307,-1.4978,0.0100,6,0),
(96,2.0959,1.3237,0.8876,1,0),
(96,2.0924,1.3088,-0.9027,1,0),
(96,1.2889,2.6066,-0.0177,1,0),
(96,-1.0358,2.4700,0.0104,1,0),
(96,-3.1448,1.2013,0.0070,1,0),
(96,-3.1089,-1.2786,-0.0110,1,0),
(96,-0.9580,-2.4836,-0.0111,1,0),
(96,1.5624,-2.1298,0.9039,1,0),
(96,1.5756,-2.1352,-0.8793,1,0),
(96,2.4305,-0.8782,0.0156,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(96,0,1,1),
(96,0,8,1),
(96,0,9,1),
(96,0,10,1),
(96,1,6,1),
(96,1,2,2),
(96,2,3,1),
(96,2,11,1),
(96,3,4,2),
(96,3,12,1),
(96,4,5,1),
(96,4,13,1),
(96,5,6,2),
(96,5,14,1),
(96,6,7,1),
(96,7,15,1),
(96,7,16,1),
(96,7,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (97,'1,4-diméthylbenzène (para xylène)','Aromatiques','AD',1,'','','106-42-3','CC1=CC=C(C=C1)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (97,97,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(97,2.9081,-0.0049,0.0038,6,0),
(97,1.4085,0.0079,0.0007,6,0),
(97,0.6990,-1.1984,0.0008,6,0),
(97,-0.6978,-1.1991,-0.0007,6,0),
(97,-1.4086,0.0064,-0.0016,6,0),
(97,-0.6994,1.2121,-0.0015,6,0),
(97,0.6981,1.2129,-0.0001,6,0),
(97,-2.9081,-0.0079,-0.0032,6,0),
(97,3.2790,-0.5074,0.9029,1,0),
(97,3.2827,-0.5279,-0.8821,1,0),
(97,3.3187,1.0101,-0.0075,1,0),
(97,1.2316,-2.1467,0.0020,1,0),
(97,-1.2293,-2.1480,-0.0009,1,0),
(97,-1.2285,2.1622,-0.0024,1,0),
(97,1.2262,2.1635,0.0003,1,0),
(97,-3.2796,-0.5177,-0.8979,1,0),
(97,-3.2814,-0.5241,0.8871,1,0),
(97,-3.3197,1.0068,0.0003,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(97,0,1,1),
(97,0,8,1),
(97,0,9,1),
(97,0,10,1),
(97,1,6,1),
(97,1,2,2),
(97,2,3,1),
(97,2,11,1),
(97,3,4,2),
(97,3,12,1),
(97,4,5,1),
(97,4,7,1),
(97,5,6,2),
(97,5,13,1),
(97,6,14,1),
(97,7,15,1),
(97,7,16,1),
(97,7,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (98,'Styrène','Aromatiques','AD',1,'','','100-42-5','C=CC1=CC=CC=C1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (98,98,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(98,2.6782,-0.8756,-0.4426,6,0),
(98,1.9198,0.1698,-0.0872,6,0),
(98,0.4525,0.1538,0.0048,6,0),
(98,-0.2505,1.3490,-0.2008,6,0),
(98,-1.6437,1.3868,-0.0942,6,0),
(98,-2.3497,0.2304,0.2295,6,0),
(98,-1.6628,-0.9608,0.4515,6,0),
(98,-0.2697,-0.9977,0.3453,6,0),
(98,2.2591,-1.8406,-0.7065,1,0),
(98,3.7581,-0.7771,-0.4923,1,0),
(98,2.4033,1.1179,0.1389,1,0),
(98,0.2805,2.2640,-0.4545,1,0),
(98,-2.1757,2.3193,-0.2627,1,0),
(98,-3.4327,0.2585,0.3136,1,0),
(98,-2.2096,-1.8632,0.7135,1,0),
(98,0.2424,-1.9352,0.5436,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(98,0,1,2),
(98,0,8,1),
(98,0,9,1),
(98,1,2,1),
(98,1,10,1),
(98,2,7,1),
(98,2,3,2),
(98,3,4,1),
(98,3,11,1),
(98,4,5,2),
(98,4,12,1),
(98,5,6,1),
(98,5,13,1),
(98,6,7,2),
(98,6,14,1),
(98,7,15,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (99,'(2E)-2-Buténoate de méthyle','Esters','AD',1,'','','18707-60-3','C/C=C/C(=O)OC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (99,99,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(99,1.1188,0.7631,2.5158,6,0),
(99,0.6182,0.5175,1.1287,6,0),
(99,-0.1562,-0.5276,0.7976,6,0),
(99,-0.6795,-0.8200,-0.5552,6,0),
(99,-1.3815,-1.7960,-0.7772,8,0),
(99,-0.2874,0.1039,-1.4650,8,0),
(99,-0.7745,-0.1464,-2.7842,6,0),
(99,0.7807,-0.0043,3.2197,1,0),
(99,0.7642,1.7340,2.8751,1,0),
(99,2.2131,0.7720,2.5226,1,0),
(99,0.9173,1.2437,0.3759,1,0),
(99,-0.4587,-1.2564,1.5430,1,0),
(99,-0.3985,-1.1042,-3.1579,1,0),
(99,-1.8691,-0.1278,-2.8001,1,0),
(99,-0.4065,0.6481,-3.4393,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(99,0,1,1),
(99,0,7,1),
(99,0,8,1),
(99,0,9,1),
(99,1,2,2),
(99,1,10,1),
(99,2,3,1),
(99,2,11,1),
(99,3,4,2),
(99,3,5,1),
(99,5,6,1),
(99,6,12,1),
(99,6,13,1),
(99,6,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (100,'Pentan-1,5-diol','Alcools','AD',1,'','','111-29-5','OCCCCCO','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (100,100,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(100,-1.1425,2.1472,-1.3645,8,0),
(100,-1.4633,1.8599,-0.0099,6,0),
(100,-0.9223,0.4917,0.3892,6,0),
(100,0.6051,0.4120,0.3052,6,0),
(100,1.1680,-0.9479,0.7375,6,0),
(100,0.7004,-2.1318,-0.1046,6,0),
(100,1.0510,-1.9554,-1.4714,8,0),
(100,-0.2056,2.3993,-1.4000,1,0),
(100,-1.0661,2.6561,0.6284,1,0),
(100,-2.5537,1.8659,0.0813,1,0),
(100,-1.2468,0.2608,1.4104,1,0),
(100,-1.3625,-0.2585,-0.2768,1,0),
(100,0.9423,0.6355,-0.7122,1,0),
(100,1.0383,1.1859,0.9513,1,0),
(100,2.2607,-0.8847,0.6693,1,0),
(100,0.9193,-1.1314,1.7889,1,0),
(100,1.1896,-3.0447,0.2471,1,0),
(100,-0.3785,-2.2934,-0.0309,1,0),
(100,0.4675,-1.2670,-1.8380,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(100,0,1,1),
(100,0,7,1),
(100,1,2,1),
(100,1,8,1),
(100,1,9,1),
(100,2,3,1),
(100,2,10,1),
(100,2,11,1),
(100,3,4,1),
(100,3,12,1),
(100,3,13,1),
(100,4,5,1),
(100,4,14,1),
(100,4,15,1),
(100,5,6,1),
(100,5,16,1),
(100,5,17,1),
(100,6,18,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (101,'2_bromo-2-methylpropane','Halogenoalcanes','AD',1,'','','507-19-7','CC(C)(Br)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (101,101,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(101,0.1273,-1.2805,0.6877,6,0),
(101,-0.3403,0.0001,0.0002,6,0),
(101,0.1280,0.0443,-1.4526,6,0),
(101,-2.3118,0.0001,0.0000,35,0),
(101,0.1274,1.2359,0.7649,6,0),
(101,-0.2326,-2.1737,0.1647,1,0),
(101,-0.2327,-1.3375,1.7217,1,0),
(101,1.2217,-1.3303,0.7147,1,0),
(101,-0.2324,-0.8223,-2.0189,1,0),
(101,-0.2324,0.9443,-1.9648,1,0),
(101,1.2219,0.0461,-1.5096,1,0),
(101,-0.2327,1.2296,1.8003,1,0),
(101,1.2216,1.2841,0.7948,1,0),
(101,-0.2327,2.1597,0.2974,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(101,0,1,1),
(101,0,5,1),
(101,0,6,1),
(101,0,7,1),
(101,1,2,1),
(101,1,3,1),
(101,1,4,1),
(101,2,8,1),
(101,2,9,1),
(101,2,10,1),
(101,4,11,1),
(101,4,12,1),
(101,4,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (102,'2-bromobutane','Halogenoalcanes','AD',1,'','','78-76-2','CC(Br)CC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (102,102,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(102,1.3453,0.4752,-0.7661,6,0),
(102,0.7447,0.1794,0.5997,6,0),
(102,1.3562,1.5676,1.8497,35,0),
(102,-0.7849,0.1601,0.6193,6,0),
(102,-1.3810,-0.8934,-0.3031,6,0),
(102,0.9681,1.4191,-1.1752,1,0),
(102,1.1131,-0.3204,-1.4799,1,0),
(102,2.4376,0.5493,-0.7113,1,0),
(102,1.1474,-0.7583,0.9959,1,0),
(102,-1.1345,-0.0378,1.6406,1,0),
(102,-1.1851,1.1430,0.3405,1,0),
(102,-0.9986,-1.8898,-0.0601,1,0),
(102,-2.4713,-0.9122,-0.1983,1,0),
(102,-1.1566,-0.6813,-1.3518,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(102,0,1,1),
(102,0,5,1),
(102,0,6,1),
(102,0,7,1),
(102,1,2,1),
(102,1,3,1),
(102,1,8,1),
(102,3,4,1),
(102,3,9,1),
(102,3,10,1),
(102,4,11,1),
(102,4,12,1),
(102,4,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (103,'2-bromopropane','Halogenoalcanes','AD',1,'','','75-26-3','CC(Br)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (103,103,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(103,0.8688,-0.7019,-0.6492,6,0),
(103,0.3291,0.2679,0.3876,6,0),
(103,0.9964,2.0622,-0.0160,35,0),
(103,-1.1892,0.3006,0.4056,6,0),
(103,0.5319,-0.4431,-1.6594,1,0),
(103,0.5332,-1.7220,-0.4340,1,0),
(103,1.9645,-0.7057,-0.6554,1,0),
(103,0.7184,0.0221,1.3806,1,0),
(103,-1.5927,-0.6863,0.6556,1,0),
(103,-1.5611,1.0117,1.1514,1,0),
(103,-1.5990,0.5950,-0.5671,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(103,0,1,1),
(103,0,4,1),
(103,0,5,1),
(103,0,6,1),
(103,1,2,1),
(103,1,3,1),
(103,1,7,1),
(103,3,8,1),
(103,3,9,1),
(103,3,10,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (104,'2-méthylbutan-2-ol','Alcools','AD',1,'','','75-85-4','CC(C)(O)CC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (104,104,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(104,0.3017,0.7990,-1.2776,6,0),
(104,-0.1755,0.4318,0.1294,6,0),
(104,0.3122,1.4802,1.1347,6,0),
(104,-1.6046,0.4420,0.1409,8,0),
(104,0.3012,-0.9678,0.5634,6,0),
(104,-0.1802,-2.1037,-0.3334,6,0),
(104,-0.0266,1.8093,-1.5479,1,0),
(104,-0.1286,0.1342,-2.0338,1,0),
(104,1.3931,0.7603,-1.3542,1,0),
(104,-0.0544,2.4785,0.8684,1,0),
(104,-0.0735,1.2687,2.1384,1,0),
(104,1.4056,1.5156,1.1818,1,0),
(104,-1.9018,1.3289,-0.1244,1,0),
(104,1.3969,-0.9932,0.6093,1,0),
(104,-0.0684,-1.1744,1.5756,1,0),
(104,0.2215,-2.0152,-1.3463,1,0),
(104,0.1545,-3.0650,0.0701,1,0),
(104,-1.2734,-2.1293,-0.3936,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(104,0,1,1),
(104,0,6,1),
(104,0,7,1),
(104,0,8,1),
(104,1,2,1),
(104,1,3,1),
(104,1,4,1),
(104,2,9,1),
(104,2,10,1),
(104,2,11,1),
(104,3,12,1),
(104,4,5,1),
(104,4,13,1),
(104,4,14,1),
(104,5,15,1),
(104,5,16,1),
(104,5,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (105,'2-methylpropan-1-ol','Alcools','AD',1,'','','78-83-1','OCC(C)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (105,105,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(105,-0.2685,-0.8706,2.1123,8,0),
(105,-0.7089,-0.8408,0.7610,6,0),
(105,-0.1841,0.4020,0.0341,6,0),
(105,1.3447,0.4513,0.0119,6,0),
(105,-0.7323,0.4492,-1.3915,6,0),
(105,0.6796,-1.0823,2.1089,1,0),
(105,-0.3875,-1.7649,0.2678,1,0),
(105,-1.8036,-0.8347,0.7758,1,0),
(105,-0.5320,1.2920,0.5742,1,0),
(105,1.7625,-0.4335,-0.4800,1,0),
(105,1.6956,1.3372,-0.5282,1,0),
(105,1.7559,0.5046,1.0249,1,0),
(105,-1.8273,0.4593,-1.3885,1,0),
(105,-0.3914,1.3512,-1.9107,1,0),
(105,-0.4031,-0.4196,-1.9721,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(105,0,1,1),
(105,0,5,1),
(105,1,2,1),
(105,1,6,1),
(105,1,7,1),
(105,2,3,1),
(105,2,4,1),
(105,2,8,1),
(105,3,9,1),
(105,3,10,1),
(105,3,11,1),
(105,4,12,1),
(105,4,13,1),
(105,4,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (106,'But-3-en-1-ol','Alcools','AD',1,'','','627-27-0','OCCC=C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (106,106,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(106,-2.3034,-0.5563,-0.9938,8,0),
(106,-0.8817,-0.4773,-0.9838,6,0),
(106,-0.3837,-0.0537,0.3967,6,0),
(106,1.1148,0.0154,0.4616,6,0),
(106,1.8024,1.1316,0.7361,6,0),
(106,-2.5597,-1.2827,-0.4003,1,0),
(106,-0.4818,-1.4554,-1.2721,1,0),
(106,-0.5813,0.2498,-1.7451,1,0),
(106,-0.8393,0.9075,0.6659,1,0),
(106,-0.7396,-0.7687,1.1486,1,0),
(106,1.6614,-0.9086,0.2831,1,0),
(106,2.8868,1.1210,0.7754,1,0),
(106,1.3045,2.0771,0.9272,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(106,0,1,1),
(106,0,5,1),
(106,1,2,1),
(106,1,6,1),
(106,1,7,1),
(106,2,3,1),
(106,2,8,1),
(106,2,9,1),
(106,3,4,2),
(106,3,10,1),
(106,4,11,1),
(106,4,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (107,'2-méthyl-3-butyn-2-ol','Alcools','AD',1,'','','115-19-5','CC(C)(C#C)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (107,107,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(107,0.7133,-0.3284,-1.3439,6,0),
(107,0.1971,-0.2363,0.0891,6,0),
(107,0.7147,1.0284,0.7717,6,0),
(107,-1.3229,-0.2363,0.0891,6,0),
(107,-2.6267,-0.2363,0.0891,6,0),
(107,0.6624,-1.3739,0.8072,8,0),
(107,0.3756,0.5185,-1.9539,1,0),
(107,0.3702,-1.2508,-1.8271,1,0),
(107,1.8091,-0.3544,-1.3645,1,0),
(107,0.3776,1.9344,0.2563,1,0),
(107,0.3705,1.0835,1.8116,1,0),
(107,1.8095,1.0349,0.8047,1,0),
(107,-3.6924,-0.2409,0.0855,1,0),
(107,0.2422,-1.3427,1.6845,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(107,0,1,1),
(107,0,6,1),
(107,0,7,1),
(107,0,8,1),
(107,1,2,1),
(107,1,3,1),
(107,1,5,1),
(107,2,9,1),
(107,2,10,1),
(107,2,11,1),
(107,3,4,3),
(107,4,12,1),
(107,5,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (108,'Acétonitrile','Nitriles','AD',1,'','','75-05-8','CC#N','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (108,108,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(108,0.1617,-0.1390,-0.4359,6,0),
(108,-0.3332,0.2864,0.8980,6,0),
(108,-0.7200,0.6188,1.9401,7,0),
(108,-0.1842,0.5355,-1.2317,1,0),
(108,-0.1843,-1.1496,-0.6942,1,0),
(108,1.2599,-0.1519,-0.4765,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(108,0,1,1),
(108,0,3,1),
(108,0,4,1),
(108,0,5,1),
(108,1,2,3);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (109,'Acétophénone','Aromatiques','AD',1,'','','98-86-2','CC(=O)C1=CC=CC=C1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (109,109,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(109,0.2105,2.6433,-0.5992,6,0),
(109,-0.7880,1.6135,-0.1419,6,0),
(109,-1.9609,1.9162,0.0712,8,0),
(109,-0.3354,0.2032,0.0428,6,0),
(109,-1.2678,-0.7464,0.4832,6,0),
(109,-0.8878,-2.0773,0.6630,6,0),
(109,0.4253,-2.4671,0.4061,6,0),
(109,1.3593,-1.5287,-0.0304,6,0),
(109,0.9825,-0.1956,-0.2132,6,0),
(109,-0.2720,3.6250,-0.6272,1,0),
(109,0.5601,2.4045,-1.6069,1,0),
(109,1.0475,2.7009,0.1017,1,0),
(109,-2.2961,-0.4524,0.6877,1,0),
(109,-1.6174,-2.8079,1.0033,1,0),
(109,0.7210,-3.5039,0.5463,1,0),
(109,2.3834,-1.8356,-0.2295,1,0),
(109,1.7350,0.5079,-0.5562,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(109,0,1,1),
(109,0,9,1),
(109,0,10,1),
(109,0,11,1),
(109,1,2,2),
(109,1,3,1),
(109,3,8,1),
(109,3,4,2),
(109,4,5,1),
(109,4,12,1),
(109,5,6,2),
(109,5,13,1),
(109,6,7,1),
(109,6,14,1),
(109,7,8,2),
(109,7,15,1),
(109,8,16,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (110,'Acide benzoïque','Aromatiques','AD',1,'','','65-85-0','C1=CC=CC=C1C(=O)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (110,110,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(110,1.1697,0.5339,0.0103,6,0),
(110,0.6779,1.8407,0.0289,6,0),
(110,-0.6984,2.0676,0.0293,6,0),
(110,-1.5853,0.9913,0.0110,6,0),
(110,-1.0975,-0.3169,-0.0078,6,0),
(110,0.2834,-0.5507,-0.0081,6,0),
(110,0.8464,-1.9229,-0.0268,6,0),
(110,2.0290,-2.2098,-0.0294,8,0),
(110,-0.1034,-2.8751,-0.0417,8,0),
(110,2.2449,0.3646,0.0103,1,0),
(110,1.3677,2.6809,0.0431,1,0),
(110,-1.0810,3.0854,0.0441,1,0),
(110,-2.6578,1.1698,0.0114,1,0),
(110,-1.8008,-1.1457,-0.0221,1,0),
(110,0.4051,-3.7124,-0.0526,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(110,0,5,1),
(110,0,1,2),
(110,0,9,1),
(110,1,2,1),
(110,1,10,1),
(110,2,3,2),
(110,2,11,1),
(110,3,4,1),
(110,3,12,1),
(110,4,5,2),
(110,4,13,1),
(110,5,6,1),
(110,6,7,2),
(110,6,8,1),
(110,8,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (111,'Acide propanoïque','Acides_carboxyliques','AD',1,'','','79-09-4','CCC(=O)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (111,111,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(111,0.1437,0.1528,1.4500,6,0),
(111,-0.3327,0.5233,0.0566,6,0),
(111,0.1454,-0.4612,-0.9746,6,0),
(111,0.8440,-1.4435,-0.7978,8,0),
(111,-0.2940,-0.1478,-2.2096,8,0),
(111,-0.2083,-0.8445,1.7340,1,0),
(111,-0.2313,0.8709,2.1856,1,0),
(111,1.2375,0.1483,1.5024,1,0),
(111,-1.4274,0.5400,0.0392,1,0),
(111,0.0458,1.5160,-0.2074,1,0),
(111,0.0777,-0.8546,-2.7780,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(111,0,1,1),
(111,0,5,1),
(111,0,6,1),
(111,0,7,1),
(111,1,2,1),
(111,1,8,1),
(111,1,9,1),
(111,2,3,2),
(111,2,4,1),
(111,4,10,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (112,'Prop-2-en-1-ol','Alcools','AD',1,'','','107-18-6','C=CCO','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (112,112,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(112,1.2701,-0.7974,0.3789,6,0),
(112,0.5472,0.0758,-0.3336,6,0),
(112,-0.9443,0.1026,-0.3788,6,0),
(112,-1.3823,1.3638,0.0980,8,0),
(112,0.8035,-1.5631,0.9907,1,0),
(112,2.3559,-0.7643,0.3596,1,0),
(112,1.0594,0.8220,-0.9383,1,0),
(112,-1.2939,-0.0208,-1.4077,1,0),
(112,-1.3971,-0.6813,0.2363,1,0),
(112,-1.0185,1.4628,0.9945,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(112,0,1,2),
(112,0,4,1),
(112,0,5,1),
(112,1,2,1),
(112,1,6,1),
(112,2,3,1),
(112,2,7,1),
(112,2,8,1),
(112,3,9,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (113,'3-méthylbutan-1-ol (alcool isoamylique)','Alcools','AD',1,'','','123-51-3','CC(C)CCO','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (113,113,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(113,1.2981,-0.0330,-1.1532,6,0),
(113,0.7174,0.1296,0.2524,6,0),
(113,1.1866,1.4587,0.8505,6,0),
(113,-0.8188,0.0624,0.2679,6,0),
(113,-1.3837,-1.2593,-0.2415,6,0),
(113,-2.8032,-1.2450,-0.1465,8,0),
(113,0.8916,0.7175,-1.8395,1,0),
(113,1.0816,-1.0242,-1.5626,1,0),
(113,2.3877,0.0776,-1.1381,1,0),
(113,1.1101,-0.6800,0.8810,1,0),
(113,0.8292,2.3084,0.2585,1,0),
(113,0.8169,1.5787,1.8742,1,0),
(113,2.2804,1.5064,0.8837,1,0),
(113,-1.1798,0.2251,1.2922,1,0),
(113,-1.2425,0.8851,-0.3225,1,0),
(113,-1.1335,-1.4222,-1.2936,1,0),
(113,-1.0053,-2.1062,0.3398,1,0),
(113,-3.0323,-1.1792,0.7966,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(113,0,1,1),
(113,0,6,1),
(113,0,7,1),
(113,0,8,1),
(113,1,2,1),
(113,1,3,1),
(113,1,9,1),
(113,2,10,1),
(113,2,11,1),
(113,2,12,1),
(113,3,4,1),
(113,3,13,1),
(113,3,14,1),
(113,4,5,1),
(113,4,15,1),
(113,4,16,1),
(113,5,17,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (114,'Cumène (isopropylbenzène)','Aromatiques','AD',1,'','','98-82-8','C1=CC=CC=C1C(C)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (114,114,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(114,1.0623,1.2959,0.0368,6,0),
(114,0.5849,2.6085,0.0600,6,0),
(114,-0.7863,2.8531,0.0648,6,0),
(114,-1.6812,1.7861,0.0474,6,0),
(114,-1.2047,0.4738,0.0242,6,0),
(114,0.1737,0.2106,0.0188,6,0),
(114,0.7133,-1.2085,-0.0147,6,0),
(114,0.2612,-2.0162,1.2049,6,0),
(114,0.3275,-1.9190,-1.3143,6,0),
(114,2.1369,1.1281,0.0315,1,0),
(114,1.2849,3.4396,0.0729,1,0),
(114,-1.1570,3.8746,0.0826,1,0),
(114,-2.7515,1.9744,0.0506,1,0),
(114,-1.9228,-0.3428,0.0070,1,0),
(114,1.8099,-1.1666,0.0173,1,0),
(114,-0.8264,-2.1427,1.2346,1,0),
(114,0.7109,-3.0149,1.1937,1,0),
(114,0.5652,-1.5221,2.1345,1,0),
(114,0.6787,-1.3562,-2.1864,1,0),
(114,0.7773,-2.9171,-1.3567,1,0),
(114,-0.7573,-2.0387,-1.4098,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(114,0,5,1),
(114,0,1,2),
(114,0,9,1),
(114,1,2,1),
(114,1,10,1),
(114,2,3,2),
(114,2,11,1),
(114,3,4,1),
(114,3,12,1),
(114,4,5,2),
(114,4,13,1),
(114,5,6,1),
(114,6,7,1),
(114,6,8,1),
(114,6,14,1),
(114,7,15,1),
(114,7,16,1),
(114,7,17,1),
(114,8,18,1),
(114,8,19,1),
(114,8,20,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (115,'Cyclopropylméthylcétone','Carbonyles','AD',1,'','','765-43-5','CC(=O)C1CC1','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (115,115,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(115,-0.0158,2.0843,0.6241,6,0),
(115,-0.5228,0.8477,-0.0629,6,0),
(115,-1.5303,0.8381,-0.7595,8,0),
(115,0.3203,-0.3711,0.1057,6,0),
(115,-0.3082,-1.7403,0.1945,6,0),
(115,0.4599,-1.3494,-1.0356,6,0),
(115,-0.8328,2.8013,0.7384,1,0),
(115,0.7820,2.5312,0.0256,1,0),
(115,0.3622,1.8345,1.6191,1,0),
(115,1.2042,-0.2234,0.7201,1,0),
(115,0.1417,-2.4663,0.8621,1,0),
(115,-1.3871,-1.8210,0.1129,1,0),
(115,-0.1085,-1.1737,-1.9433,1,0),
(115,1.4347,-1.7919,-1.2010,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(115,0,1,1),
(115,0,6,1),
(115,0,7,1),
(115,0,8,1),
(115,1,2,2),
(115,1,3,1),
(115,3,5,1),
(115,3,4,1),
(115,3,9,1),
(115,4,5,1),
(115,4,10,1),
(115,4,11,1),
(115,5,12,1),
(115,5,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (116,'Diéthyléther','Alcools','AD',1,'','','60-29-7','CCOCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (116,116,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(116,-2.2041,0.9508,-0.3721,6,0),
(116,-0.6917,0.9517,-0.4754,6,0),
(116,-0.1920,-0.2373,0.1327,8,0),
(116,1.2323,-0.2855,0.0991,6,0),
(116,1.6888,-1.5856,0.7305,6,0),
(116,-2.6246,0.0667,-0.8622,1,0),
(116,-2.6261,1.8466,-0.8369,1,0),
(116,-2.5189,0.9153,0.6759,1,0),
(116,-0.3907,0.9801,-1.5285,1,0),
(116,-0.2850,1.8297,0.0382,1,0),
(116,1.5808,-0.2341,-0.9383,1,0),
(116,1.6418,0.5631,0.6582,1,0),
(116,1.2812,-2.4431,0.1851,1,0),
(116,2.7803,-1.6554,0.7318,1,0),
(116,1.3284,-1.6626,1.7616,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(116,0,1,1),
(116,0,5,1),
(116,0,6,1),
(116,0,7,1),
(116,1,2,1),
(116,1,8,1),
(116,1,9,1),
(116,2,3,1),
(116,3,4,1),
(116,3,10,1),
(116,3,11,1),
(116,4,12,1),
(116,4,13,1),
(116,4,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (117,'Phenylacétylène','Alcynes','AD',1,'','','536-74-3','C1=CC=CC=C1C#C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (117,117,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(117,-0.0102,-1.2162,-0.0291,6,0),
(117,1.3858,-1.2006,0.0049,6,0),
(117,2.0701,0.0148,0.0269,6,0),
(117,1.3611,1.2156,0.0033,6,0),
(117,-0.0345,1.2012,-0.0308,6,0),
(117,-0.7219,-0.0158,-0.0375,6,0),
(117,-2.1532,-0.0224,-0.0266,6,0),
(117,-3.3525,-0.0116,0.0114,6,0),
(117,-0.5359,-2.1677,-0.0408,1,0),
(117,1.9391,-2.1360,0.0200,1,0),
(117,3.1566,0.0269,0.0646,1,0),
(117,1.8933,2.1631,0.0175,1,0),
(117,-0.5809,2.1412,-0.0439,1,0),
(117,-4.4165,0.0077,0.0605,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(117,0,5,1),
(117,0,1,2),
(117,0,8,1),
(117,1,2,1),
(117,1,9,1),
(117,2,3,2),
(117,2,10,1),
(117,3,4,1),
(117,3,11,1),
(117,4,5,2),
(117,4,12,1),
(117,5,6,1),
(117,6,7,3),
(117,7,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (118,'Propan-1-ol','Alcools','AD',1,'','','71-23-8','CCCO','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (118,118,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(118,0.2501,-0.1119,-1.4959,6,0),
(118,-0.2523,-0.4863,-0.1134,6,0),
(118,0.2701,0.4649,0.9538,6,0),
(118,-0.2295,0.0840,2.2286,8,0),
(118,-0.1018,0.8839,-1.7828,1,0),
(118,-0.1142,-0.8279,-2.2387,1,0),
(118,1.3438,-0.1130,-1.5304,1,0),
(118,-1.3487,-0.4883,-0.1037,1,0),
(118,0.0528,-1.5110,0.1300,1,0),
(118,1.3636,0.4356,0.9987,1,0),
(118,-0.0359,1.4974,0.7542,1,0),
(118,-1.1981,0.1721,2.1992,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(118,0,1,1),
(118,0,4,1),
(118,0,5,1),
(118,0,6,1),
(118,1,2,1),
(118,1,7,1),
(118,1,8,1),
(118,2,3,1),
(118,2,9,1),
(118,2,10,1),
(118,3,11,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (119,'Propanal','Carbonyles','AD',1,'','','123-38-6','CCC=O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (119,119,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(119,0.1605,1.0660,0.4419,6,0),
(119,-0.3354,-0.0135,-0.5006,6,0),
(119,0.1178,-1.3929,-0.0902,6,0),
(119,0.8238,-1.6354,0.8824,8,0),
(119,-0.1908,0.8874,1.4636,1,0),
(119,-0.2003,2.0484,0.1225,1,0),
(119,1.2550,1.0936,0.4650,1,0),
(119,-1.4297,-0.0153,-0.5273,1,0),
(119,0.0325,0.1726,-1.5147,1,0),
(119,-0.2333,-2.2112,-0.7427,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(119,0,1,1),
(119,0,4,1),
(119,0,5,1),
(119,0,6,1),
(119,1,2,1),
(119,1,7,1),
(119,1,8,1),
(119,2,3,2),
(119,2,9,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (120,'2-méthylpropan-2-ol (tertiobutanol)','Alcools','AD',1,'','','75-65-0','CC(C)(O)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (120,120,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(120,0.2424,0.7138,-1.2309,6,0),
(120,-0.2389,-0.0564,-0.0021,6,0),
(120,0.2426,0.6135,1.2836,6,0),
(120,-1.6670,-0.0677,-0.0026,8,0),
(120,0.2338,-1.5077,-0.0602,6,0),
(120,-0.1306,1.7443,-1.2176,1,0),
(120,-0.1403,0.2581,-2.1512,1,0),
(120,1.3354,0.7424,-1.2856,1,0),
(120,-0.1304,1.6418,1.3526,1,0),
(120,-0.1397,0.0859,2.1649,1,0),
(120,1.3358,0.6377,1.3404,1,0),
(120,-1.9743,0.8545,0.0342,1,0),
(120,-0.1476,-2.0070,-0.9582,1,0),
(120,1.3264,-1.5763,-0.0628,1,0),
(120,-0.1477,-2.0769,0.7953,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(120,0,1,1),
(120,0,5,1),
(120,0,6,1),
(120,0,7,1),
(120,1,2,1),
(120,1,3,1),
(120,1,4,1),
(120,2,8,1),
(120,2,9,1),
(120,2,10,1),
(120,3,11,1),
(120,4,12,1),
(120,4,13,1),
(120,4,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (121,'Acroleine protonée','Ions','AD',1,'','','?','C=CC=O[H+]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (121,121,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(121,1.1187,-0.6768,-0.7478,6,0),
(121,0.4565,0.1037,0.1148,6,0),
(121,-1.0262,0.1246,0.1383,6,0),
(121,-1.7105,0.8609,0.9503,8,0),
(121,-1.1487,1.4055,1.5507,1,1),
(121,0.6331,-1.3299,-1.4698,1,0),
(121,2.2085,-0.6856,-0.7575,1,0),
(121,0.9897,0.7368,0.8147,1,0),
(121,-1.5207,-0.5391,-0.5937,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(121,0,1,2),
(121,0,5,1),
(121,0,6,1),
(121,1,2,1),
(121,1,7,1),
(121,2,3,2),
(121,2,8,1),
(121,3,4,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (122,'Méthanal protoné','Ions','AD',1,'','','?','C=O[H+]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (122,122,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(122,0.0303,-0.1349,-0.3736,6,0),
(122,-0.6422,0.2400,0.6650,8,0),
(122,-0.0571,0.5103,1.4141,1,1),
(122,-0.4645,-0.4697,-1.3015,1,0),
(122,1.1336,-0.1459,-0.4041,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(122,0,1,2),
(122,0,3,1),
(122,0,4,1),
(122,1,2,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (123,'Isoprène','Alcenes','AD',1,'','','78-79-5','C=CC(C)=C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (123,123,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(123,1.8840,-0.0987,-0.9672,6,0),
(123,1.0878,-0.0939,0.1093,6,0),
(123,-0.3624,-0.0622,0.0886,6,0),
(123,-1.0368,0.6323,1.2411,6,0),
(123,-1.0996,-0.6699,-0.8560,6,0),
(123,1.4933,-0.0854,-1.9792,1,0),
(123,2.9632,-0.1130,-0.8526,1,0),
(123,1.5551,-0.0934,1.0940,1,0),
(123,-1.6720,1.4478,0.8789,1,0),
(123,-1.6589,-0.0733,1.8025,1,0),
(123,-0.3176,1.0663,1.9443,1,0),
(123,-0.6514,-1.2123,-1.6820,1,0),
(123,-2.1843,-0.6442,-0.8216,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(123,0,1,2),
(123,0,5,1),
(123,0,6,1),
(123,1,2,1),
(123,1,7,1),
(123,2,3,1),
(123,2,4,2),
(123,3,8,1),
(123,3,9,1),
(123,3,10,1),
(123,4,11,1),
(123,4,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (124,'Isoprène protoné sur C1','Ions','AD',1,'','','?','C=C[C+](C)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (124,124,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(124,1.9609,-0.0913,0.8639,6,0),
(124,1.1358,0.4587,-0.0350,6,0),
(124,-0.2786,0.1849,-0.1431,6,1),
(124,-0.9251,0.3485,-1.4829,6,0),
(124,-1.0461,-0.5080,0.9371,6,0),
(124,1.6258,-0.8115,1.6012,1,0),
(124,3.0166,0.1608,0.8646,1,0),
(124,1.5534,1.1518,-0.7635,1,0),
(124,-0.7703,-0.5524,-2.0858,1,0),
(124,-2.0026,0.5118,-1.3830,1,0),
(124,-0.5135,1.2041,-2.0278,1,0),
(124,-0.9154,-1.5918,0.8649,1,0),
(124,-0.7260,-0.1794,1.9313,1,0),
(124,-2.1155,-0.2865,0.8585,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(124,0,1,2),
(124,0,5,1),
(124,0,6,1),
(124,1,2,1),
(124,1,7,1),
(124,2,3,1),
(124,2,4,1),
(124,3,8,1),
(124,3,9,1),
(124,3,10,1),
(124,4,11,1),
(124,4,12,1),
(124,4,13,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (125,'Isoprène protonée sur C4bis','Ions','AD',1,'','','?','CC=C(C)[C+]','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (125,125,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(125,0.9192,-1.1764,1.2729,6,0),
(125,0.3616,-0.0125,0.5112,6,0),
(125,-0.4156,-0.0237,-0.5885,6,0),
(125,-0.8846,1.2591,-1.2222,6,0),
(125,-0.8121,-1.3648,-1.1805,6,1),
(125,0.6441,-2.1506,0.8612,1,0),
(125,0.5655,-1.1401,2.3082,1,0),
(125,2.0122,-1.1164,1.2855,1,0),
(125,0.6402,0.9533,0.9277,1,0),
(125,-0.5286,1.3255,-2.2561,1,0),
(125,-1.9794,1.3017,-1.2306,1,0),
(125,-0.5224,2.1446,-0.6893,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(125,0,1,1),
(125,0,5,1),
(125,0,6,1),
(125,0,7,1),
(125,1,2,2),
(125,1,8,1),
(125,2,3,1),
(125,2,4,1),
(125,3,9,1),
(125,3,10,1),
(125,3,11,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (126,'Isoprène protonée sur C4ter','Ions','AD',1,'','','?','C[C+]C(C)=C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (126,126,1,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(126,-0.2881,-0.6787,-2.1435,6,0),
(126,-0.1539,-0.1582,-0.7834,6,1),
(126,-0.0136,0.3292,0.5483,6,0),
(126,0.7778,-0.4627,1.5469,6,0),
(126,-0.6045,1.4849,0.8803,6,0),
(126,-1.1741,-1.3136,-2.2304,1,0),
(126,0.5868,-1.2765,-2.4156,1,0),
(126,-0.3806,0.1380,-2.8651,1,0),
(126,1.7100,0.0558,1.7942,1,0),
(126,0.2036,-0.6163,2.4673,1,0),
(126,1.0391,-1.4520,1.1553,1,0),
(126,-1.1807,2.0593,0.1613,1,0),
(126,-0.5218,1.8902,1.8838,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(126,0,1,1),
(126,0,5,1),
(126,0,6,1),
(126,0,7,1),
(126,1,2,1),
(126,2,3,1),
(126,2,4,2),
(126,3,8,1),
(126,3,9,1),
(126,3,10,1),
(126,4,11,1),
(126,4,12,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (127,'Isoprène addition 1-2 de HCl','Alcenes','AD',1,'','','?','C=CC(C)(Cl)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (127,127,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(127,1.9886,0.2695,-0.7221,6,0),
(127,1.1700,0.3008,0.3396,6,0),
(127,-0.3472,0.2843,0.3419,6,0),
(127,-0.8459,-0.9340,1.1272,6,0),
(127,-0.8831,1.7711,1.2126,17,0),
(127,-0.9919,0.3000,-1.0492,6,0),
(127,1.6264,0.2279,-1.7437,1,0),
(127,3.0666,0.2919,-0.5858,1,0),
(127,1.6357,0.3469,1.3250,1,0),
(127,-0.4671,-0.9389,2.1563,1,0),
(127,-1.9411,-0.9554,1.1786,1,0),
(127,-0.5208,-1.8678,0.6533,1,0),
(127,-0.6880,1.1804,-1.6277,1,0),
(127,-0.7158,-0.5911,-1.6251,1,0),
(127,-2.0863,0.3149,-0.9812,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(127,0,1,2),
(127,0,6,1),
(127,0,7,1),
(127,1,2,1),
(127,1,8,1),
(127,2,3,1),
(127,2,4,1),
(127,2,5,1),
(127,3,9,1),
(127,3,10,1),
(127,3,11,1),
(127,5,12,1),
(127,5,13,1),
(127,5,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (128,'Isoprène addition 1-4 de HCl','Alcenes','AD',1,'','','?','ClCC=C(C)C','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (128,128,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(128,-2.8504,-1.6982,-0.3180,17,0),
(128,-1.0759,-1.7492,-0.2578,6,0),
(128,-0.5193,-0.4500,-0.7543,6,0),
(128,0.2600,0.4077,-0.0662,6,0),
(128,0.7565,1.6841,-0.6888,6,0),
(128,0.6843,0.1703,1.3562,6,0),
(128,-0.7867,-1.9780,0.7708,1,0),
(128,-0.7393,-2.5695,-0.8984,1,0),
(128,-0.7847,-0.2072,-1.7828,1,0),
(128,0.3977,2.5477,-0.1195,1,0),
(128,1.8512,1.7010,-0.6959,1,0),
(128,0.4152,1.8018,-1.7226,1,0),
(128,-0.1884,0.0985,2.0134,1,0),
(128,1.2730,-0.7495,1.4354,1,0),
(128,1.3074,0.9899,1.7290,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(128,0,1,1),
(128,1,2,1),
(128,1,6,1),
(128,1,7,1),
(128,2,3,2),
(128,2,8,1),
(128,3,4,1),
(128,3,5,1),
(128,4,9,1),
(128,4,10,1),
(128,4,11,1),
(128,5,12,1),
(128,5,13,1),
(128,5,14,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (129,'Triphénylphosphine','Chimie minérale','AD',1,'','','603-35-0','C1=CC=C(C=C1)P(C2=CC=CC=C2)C3=CC=CC=C3','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (129,129,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(129,4.0937,-0.3440,1.1452,6,0),
(129,3.5023,0.4490,2.1243,6,0),
(129,2.1390,0.7461,2.0526,6,0),
(129,1.3450,0.2573,1.0015,6,0),
(129,1.9624,-0.5222,0.0124,6,0),
(129,3.3254,-0.8273,0.0884,6,0),
(129,-0.4349,0.6425,1.0256,15,0),
(129,-0.6318,1.5324,-0.5541,6,0),
(129,-0.5005,2.9335,-0.5246,6,0),
(129,-0.6805,3.7051,-1.6768,6,0),
(129,-0.9956,3.0888,-2.8828,6,0),
(129,-1.1134,1.7031,-2.9386,6,0),
(129,-0.9224,0.9304,-1.7857,6,0),
(129,-1.2656,-0.9680,0.8287,6,0),
(129,-2.5692,-1.0412,0.3110,6,0),
(129,-3.2443,-2.2632,0.2078,6,0),
(129,-2.6361,-3.4355,0.6474,6,0),
(129,-1.3598,-3.3834,1.1967,6,0),
(129,-0.6878,-2.1615,1.2962,6,0),
(129,5.1518,-0.5847,1.2058,1,0),
(129,4.0975,0.8328,2.9485,1,0),
(129,1.6988,1.3607,2.8356,1,0),
(129,1.3855,-0.9202,-0.8191,1,0),
(129,3.7850,-1.4481,-0.6763,1,0),
(129,-0.2592,3.4439,0.4058,1,0),
(129,-0.5780,4.7859,-1.6260,1,0),
(129,-1.1472,3.6879,-3.7772,1,0),
(129,-1.3577,1.2182,-3.8801,1,0),
(129,-1.0134,-0.1491,-1.8732,1,0),
(129,-3.0853,-0.1405,-0.0183,1,0),
(129,-4.2492,-2.2941,-0.2047,1,0),
(129,-3.1617,-4.3835,0.5768,1,0),
(129,-0.8864,-4.2910,1.5629,1,0),
(129,0.2951,-2.1600,1.7638,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(129,0,5,1),
(129,0,1,2),
(129,0,19,1),
(129,1,2,1),
(129,1,20,1),
(129,2,3,2),
(129,2,21,1),
(129,3,4,1),
(129,3,6,1),
(129,4,5,2),
(129,4,22,1),
(129,5,23,1),
(129,6,7,1),
(129,6,13,1),
(129,7,12,1),
(129,7,8,2),
(129,8,9,1),
(129,8,24,1),
(129,9,10,2),
(129,9,25,1),
(129,10,11,1),
(129,10,26,1),
(129,11,12,2),
(129,11,27,1),
(129,12,28,1),
(129,13,18,1),
(129,13,14,2),
(129,14,15,1),
(129,14,29,1),
(129,15,16,2),
(129,15,30,1),
(129,16,17,1),
(129,16,31,1),
(129,17,18,2),
(129,17,32,1),
(129,18,33,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (130,'ML6 d8 octa','Organométalliques','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (130,130,-4,'','','',0,0,0,1,3,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(130,0.0,0.0,0.0,28,0),
(130,-1.5,0.0,0.0,1,0),
(130,1.5,0.0,0.0,1,0),
(130,0.0,-1.5,0.0,1,0),
(130,0.0,1.5,0.0,1,0),
(130,0.0,0.0,-1.5,1,0),
(130,0.0,0.0,1.5,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(130,0,1,1),
(130,0,2,1),
(130,0,3,1),
(130,0,4,1),
(130,0,5,1),
(130,0,6,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (131,'Modèle Wilkinson','Organométalliques','AD',1,'','','','','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (131,131,-2,'','','',0,0,0,1,0,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(131,0.0,0.0,0.0,45,0),
(131,1.72,0.0,0.0,1,0),
(131,0.0,1.94,0.0,1,0),
(131,0.0,-1.94,0.0,1,0),
(131,0.0,0.0,-1.98,1,0),
(131,0.0,0.0,1.98,1,0),
(131,-2.42,0.68,0.0,6,0),
(131,-2.42,-0.68,0.0,6,0),
(131,-2.35,1.26,-0.9,1,0),
(131,-2.35,1.26,0.9,1,0),
(131,-2.35,-1.26,0.9,1,0),
(131,-2.35,-1.26,-0.9,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(131,0,1,1),
(131,0,2,1),
(131,0,3,1),
(131,0,4,1),
(131,0,5,1),
(131,6,7,2),
(131,6,8,1),
(131,6,9,1),
(131,7,10,1),
(131,7,11,1),
(131,0,0,-1);
INSERT INTO TableDummys (GeometryIdx,X,Y,Z) VALUES
(131,-2.42,0.0,0.0);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (132,'Acétyl-CoA','Bio','AD',1,'','','1420-36-6','O=C(C)CC(=O)SCCNC(=O)CCNC(=O)[C@H](O)C(C)(C)COP(=O)(O)OP(=O)(O)OC[C@H]3O[C@@H](n2cnc1c(ncnc12)N)[C@H](O)[C@@H]3OP(=O)(O)O','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (132,132,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(132,1.4630,13.5768,5.2668,8,0),
(132,1.3965,12.5399,4.6087,6,0),
(132,2.4435,12.2236,3.5710,6,0),
(132,0.3331,11.5156,4.9124,6,0),
(132,0.0218,10.5908,3.7737,6,0),
(132,-0.5236,10.9634,2.7415,8,0),
(132,0.5808,8.9293,3.9760,16,0),
(132,-0.2003,8.1906,2.5098,6,0),
(132,0.1724,6.7186,2.3492,6,0),
(132,-0.4657,6.1476,1.1721,7,0),
(132,-0.7156,4.7932,1.0664,6,0),
(132,-0.5293,3.9937,1.9746,8,0),
(132,-1.2643,4.4145,-0.2916,6,0),
(132,-1.5786,2.9286,-0.3866,6,0),
(132,-2.1720,2.5825,-1.6670,7,0),
(132,-1.4525,2.5742,-2.8423,6,0),
(132,-0.2499,2.7921,-2.9072,8,0),
(132,-2.3171,2.2271,-4.0748,6,0),
(132,-3.6563,2.7025,-3.8701,8,0),
(132,-2.3427,0.6889,-4.4378,6,0),
(132,-3.1323,0.5650,-5.7604,6,0),
(132,-0.8737,0.3288,-4.8169,6,0),
(132,-3.0069,-0.1543,-3.1904,6,0),
(132,-3.7157,-1.4144,-3.3453,8,0),
(132,-3.4971,-2.8084,-2.5128,15,0),
(132,-3.3822,-3.9727,-3.4491,8,0),
(132,-2.0148,-2.6018,-1.9026,8,0),
(132,-4.4558,-3.1931,-1.1291,8,0),
(132,-3.3248,-4.2010,-0.2937,15,0),
(132,-4.1118,-4.0109,1.0049,8,0),
(132,-4.0077,-5.5261,-0.9614,8,0),
(132,-2.1938,-5.2089,0.5417,8,0),
(132,-1.1128,-5.5611,-0.2978,6,0),
(132,-0.1625,-6.5304,0.3927,6,0),
(132,0.9805,-6.6758,-0.4545,8,0),
(132,2.1709,-6.6671,0.3473,6,0),
(132,3.0612,-5.6607,-0.1786,7,0),
(132,2.7069,-4.4662,-0.7465,6,0),
(132,3.7515,-3.7090,-0.9912,7,0),
(132,4.8317,-4.4588,-0.5706,6,0),
(132,6.2036,-4.1976,-0.5387,6,0),
(132,7.0420,-5.1519,-0.0925,7,0),
(132,6.5128,-6.3231,0.3440,6,0),
(132,5.1913,-6.6713,0.3857,7,0),
(132,4.4238,-5.6970,-0.0866,6,0),
(132,6.7444,-2.9802,-0.9790,7,0),
(132,1.7994,-6.3933,1.8098,6,0),
(132,2.1797,-7.4927,2.6247,8,0),
(132,0.3060,-6.0371,1.7595,6,0),
(132,-0.5532,-6.4733,2.8067,8,0),
(132,-0.4123,-7.9479,3.3940,15,0),
(132,0.1893,-8.9671,2.4793,8,0),
(132,0.3178,-7.7095,4.7877,8,0),
(132,-1.8393,-8.4184,3.9127,8,0),
(132,2.9930,11.3272,3.8650,1,0),
(132,1.9840,12.0895,2.5889,1,0),
(132,3.1480,13.0586,3.5034,1,0),
(132,0.6394,10.9629,5.8049,1,0),
(132,-0.5945,12.0469,5.1570,1,0),
(132,-1.2874,8.2906,2.6015,1,0),
(132,0.1123,8.7424,1.6161,1,0),
(132,1.2530,6.6011,2.2069,1,0),
(132,-0.1188,6.1387,3.2321,1,0),
(132,-0.4401,6.6831,0.3122,1,0),
(132,-2.1716,5.0017,-0.4783,1,0),
(132,-0.5230,4.6968,-1.0479,1,0),
(132,-0.6679,2.3332,-0.2580,1,0),
(132,-2.2914,2.6269,0.3882,1,0),
(132,-3.1808,2.6279,-1.7819,1,0),
(132,-1.8978,2.8270,-4.8992,1,0),
(132,-3.8992,3.2118,-4.6656,1,0),
(132,-2.7184,1.2500,-6.5204,1,0),
(132,-3.0606,-0.4415,-6.1828,1,0),
(132,-4.1844,0.8296,-5.6391,1,0),
(132,-0.1961,0.3171,-3.9599,1,0),
(132,-0.7927,-0.6241,-5.3468,1,0),
(132,-0.4672,1.0871,-5.5133,1,0),
(132,-2.2684,-0.2283,-2.3888,1,0),
(132,-3.8081,0.4923,-2.8239,1,0),
(132,-1.3724,-3.0204,-2.5175,1,0),
(132,-4.7489,-5.7960,-0.3861,1,0),
(132,-1.4803,-6.0076,-1.2293,1,0),
(132,-0.5864,-4.6430,-0.5840,1,0),
(132,-0.6628,-7.4996,0.4803,1,0),
(132,2.6549,-7.6410,0.2169,1,0),
(132,1.6833,-4.1938,-0.9453,1,0),
(132,7.2027,-7.0589,0.7062,1,0),
(132,6.1091,-2.4760,-1.5873,1,0),
(132,7.7072,-3.0608,-1.2554,1,0),
(132,2.3540,-5.5440,2.2245,1,0),
(132,1.7641,-8.3177,2.2843,1,0),
(132,0.2530,-4.9385,1.7640,1,0),
(132,-0.1871,-7.0690,5.3221,1,0),
(132,-1.8110,-9.3926,4.0029,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(132,0,1,2),
(132,1,2,1),
(132,1,3,1),
(132,2,54,1),
(132,2,55,1),
(132,2,56,1),
(132,3,4,1),
(132,3,57,1),
(132,3,58,1),
(132,4,5,2),
(132,4,6,1),
(132,6,7,1),
(132,7,8,1),
(132,7,59,1),
(132,7,60,1),
(132,8,9,1),
(132,8,61,1),
(132,8,62,1),
(132,9,10,1),
(132,9,63,1),
(132,10,11,2),
(132,10,12,1),
(132,12,13,1),
(132,12,64,1),
(132,12,65,1),
(132,13,14,1),
(132,13,66,1),
(132,13,67,1),
(132,14,15,1),
(132,14,68,1),
(132,15,16,2),
(132,17,19,1),
(132,17,69,1),
(132,17,18,1),
(132,17,15,1),
(132,18,70,1),
(132,19,20,1),
(132,19,21,1),
(132,19,22,1),
(132,20,71,1),
(132,20,72,1),
(132,20,73,1),
(132,21,74,1),
(132,21,75,1),
(132,21,76,1),
(132,22,23,1),
(132,22,77,1),
(132,22,78,1),
(132,23,24,1),
(132,24,25,2),
(132,24,26,1),
(132,24,27,1),
(132,26,79,1),
(132,27,28,1),
(132,28,29,2),
(132,28,30,1),
(132,28,31,1),
(132,30,80,1),
(132,31,32,1),
(132,32,81,1),
(132,32,82,1),
(132,33,34,1),
(132,33,48,1),
(132,33,83,1),
(132,33,32,1),
(132,34,35,1),
(132,35,36,1),
(132,35,46,1),
(132,35,84,1),
(132,36,44,1),
(132,36,37,1),
(132,37,38,2),
(132,37,85,1),
(132,38,39,1),
(132,39,44,2),
(132,39,40,1),
(132,40,41,2),
(132,40,45,1),
(132,41,42,1),
(132,42,43,2),
(132,42,86,1),
(132,43,44,1),
(132,45,87,1),
(132,45,88,1),
(132,46,47,1),
(132,46,48,1),
(132,46,89,1),
(132,47,90,1),
(132,48,49,1),
(132,48,91,1),
(132,49,50,1),
(132,50,51,2),
(132,50,52,1),
(132,50,53,1),
(132,52,92,1),
(132,53,93,1);
INSERT INTO TableMol (Idx,Titre,Dossier,Auteur,Version,IUPAC,Synonyme,CAS,Smiles,Inchy,Formule,Info,Masse,TFusion,TEbullition,DeltaHFusion,DeltaHEbullition) VALUES (133,'Thioacétate d''éthyle','Esters','AD',1,'','','','CC(=O)SCC','','','',0,0,0,0,0);
INSERT INTO TableGeometry (Idx,MolIdx,Charge,Smile,Name,PointGroup,DeltaFH0,LogP,P,OrigineGeometrie,Spin,OMImpose) VALUES (133,133,0,'','','',0,0,0,2,1,'');
INSERT INTO TableAtoms (GeometryIdx,X,Y,Z,NumeroAtomique,Charge) VALUES
(133,-0.0105,-2.6283,-0.9188,6,0),
(133,-0.0188,-1.1294,-1.0122,6,0),
(133,-0.5026,-0.5158,-1.9552,8,0),
(133,0.6965,-0.3175,0.3749,16,0),
(133,-0.1790,1.2696,0.2481,6,0),
(133,0.2392,2.1884,1.3832,6,0),
(133,-0.3003,-3.0519,-1.8845,1,0),
(133,-0.7289,-2.9525,-0.1619,1,0),
(133,0.9906,-2.9993,-0.6742,1,0),
(133,0.0510,1.7446,-0.7109,1,0),
(133,-1.2561,1.0887,0.2976,1,0),
(133,1.3039,2.4392,1.3237,1,0),
(133,-0.3247,3.1248,1.3290,1,0),
(133,0.0401,1.7388,2.3614,1,0);
INSERT INTO TableBonds (GeometryIdx,Idx1,Idx2,BondOrder) VALUES
(133,0,1,1),
(133,0,6,1),
(133,0,7,1),
(133,0,8,1),
(133,1,2,2),
(133,1,3,1),
(133,3,4,1),
(133,4,5,1),
(133,4,9,1),
(133,4,10,1),
(133,5,11,1),
(133,5,12,1),
(133,5,13,1);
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

-- ChimPackPro: the tables of ChimPackDB that no other part ships, with the columns its queries,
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
-- TableMol and TableEpotCR copies take them from the TelbeTra section, which comes before this one;
-- the Cinetique section makes the TableCinetique ones.
-- The full reinitialisation runs this file again over the _reserve copies it keeps (IF NOT EXISTS).
CREATE TABLE TableDosage_origine AS SELECT * FROM TableDosage WHERE 0;
CREATE TABLE IF NOT EXISTS TableDosage_reserve AS SELECT * FROM TableDosage WHERE 0;
CREATE TABLE TableDocuments_origine AS SELECT * FROM TableDocuments WHERE 0;
CREATE TABLE IF NOT EXISTS TableDocuments_reserve AS SELECT * FROM TableDocuments WHERE 0;
CREATE TABLE TableVibration_origine AS SELECT * FROM TableVibration WHERE 0;
CREATE TABLE IF NOT EXISTS TableVibration_reserve AS SELECT * FROM TableVibration WHERE 0;
CREATE TABLE TableBarriereRotation_origine AS SELECT * FROM TableBarriereRotation WHERE 0;
CREATE TABLE IF NOT EXISTS TableBarriereRotation_reserve AS SELECT * FROM TableBarriereRotation WHERE 0;
CREATE TABLE TableMol_origine AS SELECT * FROM TableMol WHERE 0;
CREATE TABLE IF NOT EXISTS TableMol_reserve AS SELECT * FROM TableMol WHERE 0;
CREATE TABLE TableEpotCR_origine AS SELECT * FROM TableEpotCR WHERE 0;
CREATE TABLE IF NOT EXISTS TableEpotCR_reserve AS SELECT * FROM TableEpotCR WHERE 0;

-- ChimSol: the solution-chemistry reference tables read by ChimSolDB and HBDB.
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

-- The iodometry system: its atoms are sulfur (DataPb counts the S of (S2O3)2- and (S4O6)2-).
INSERT INTO TableSaucesSystemesRedox (EspeceRefID, Symbole, Formule) VALUES ('S2O3', 'S', 'S2O3');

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

-- (IO3)-/I2 stays out of the titrations (AutoRedox 0): a titration takes its element's most oxidised
-- form among the couples it uses as the one form the others are reached from, and I- is reached from I2.
INSERT INTO TableSaucesEquationsRedox (EquationRedoxID, RefRedoxID, E0, FormuleOx, FormuleRed, DemiEquation, NNernst, CoeffOx, CoeffRed, CoeffH, AutoRedox) VALUES
  (24, 'I', 1.19, '(IO3)-', 'I2', '2(IO3)- + 12H+ + 10e- = I2 + 6H2O', 10, 2, 1, -12, 0);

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

-- Cinetique: kinetics studies (TableCinetique) and reaction mechanisms (TableMecanisme), with the
-- columns that ChimPackDB.CinetiqueMecanisme.cs reads and writes. GrandeurPhysiqueString, UniteTempsString and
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
CREATE TABLE IF NOT EXISTS TableCinetique_reserve AS SELECT * FROM TableCinetique WHERE 0;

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

-- Classification: the elements Z = 1 to 111 of the periodic table (TableClassification, read by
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

-- Spectrosopie: the spectra libraries (IR, 1H NMR, UV-visible) and the spectroscopy exercises,
-- with the columns that SpectreIRDB, SpectreRMNDB, SpectreUVDB and ExerciceSpectroDB read and
-- ChimPackDB writes. The built-in spectra and exercises are written by the program's seeding
-- (ChimPackDB.SpectresIR.cs, .SpectresRMN.cs, .SpectresUVVibrationExercices.cs), which empties these tables first: the recorded spectra it reads are the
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
-- Copies that Reinitialise(EXO_UV) and Reinitialise(EXO_SPECTRO) copy back (filled by prepareDB),
-- and those of Sauvegarde/Restaure.
CREATE TABLE TableSpectresUV_origine AS SELECT * FROM TableSpectresUV WHERE 0;
CREATE TABLE TableExercicesSpectro_origine AS SELECT * FROM TableExercicesSpectro WHERE 0;
CREATE TABLE IF NOT EXISTS TableSpectresUV_reserve AS SELECT * FROM TableSpectresUV WHERE 0;
CREATE TABLE IF NOT EXISTS TableExercicesSpectro_reserve AS SELECT * FROM TableExercicesSpectro WHERE 0;

-- Thermo: thermodynamic reference data read by ThermoDB, ThermoDataDB, ThermoNASADB, BigThermoDB,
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
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (17, 'Pb(s)', 'NASA TP-2002-211556 (Glenn, CEA) / Gurvich 1991', 'Pb:1', 0.0, 6870.0, 207.2, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (17, 200.0, 600.65, -614967.014, 10657.1806, -71.2989894, 0.2668406702, -0.000518201732, 5.23866509e-07, -2.151645616e-10, -49740.7756, 385.582603);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (18, 'Pb(l)', 'NASA TP-2002-211556 (Glenn, CEA) / Gurvich 1991', 'Pb:1', 0.0, 6870.0, 207.2, 'L');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (18, 600.65, 3600.0, -37981.79327, 0.0, 4.364298076, -0.001236392764, 4.946773773e-07, -5.23181763e-11, 0.0, -888.733042, -16.19559677);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (19, 'PbO(II-r)', 'NASA TP-2002-211556 (Glenn, CEA) / Gurvich 1991', 'Pb:1#O:1', -218600.0, 9225.0, 223.1994, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (19, 100.0, 298.15, 0.0, 0.0, 0.805062458, 0.02884978163, -4.3021581e-05, 0.0, 0.0, -27433.61905, -3.117085753);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (19, 298.15, 762.0, -6651.023332, 0.0, 4.939557472, 0.00240663611, 0.0, 0.0, 0.0, -27893.39075, -20.73932502);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (20, 'PbO(I-y)', 'NASA TP-2002-211556 (Glenn, CEA) / Gurvich 1991', 'Pb:1#O:1', -218600.0, 9225.0, 223.1994, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (20, 762.0, 1160.0, -33603.9045, 0.0, 5.407414267, 0.001595644241, 0.0, 0.0, 0.0, -28025.76574, -23.217664);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (21, 'PbO2(s)', 'NASA TP-2002-211556 (Glenn, CEA) / Gurvich 1991', 'Pb:1#O:2', -276000.0, 10962.0, 239.1988, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (21, 100.0, 298.15, 0.0, 0.0, 0.1007530476, 0.040355276, -5.3957508e-05, 0.0, 0.0, -34541.9907, -1.557803514);
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (21, 298.15, 1000.0, -259305.7198, 0.0, 10.10402297, 0.0005003301457, 0.0, 0.0, 0.0, -37099.4489, -50.52640331);
INSERT INTO TableThermoData (Idx, Name, Info, Atomes, Hf298, DeltaH0, Masse, EtatStr) VALUES (22, 'Pb3O4(s)', 'NASA TP-2002-211556 (Glenn, CEA) / Gurvich 1991', 'Pb:3#O:4', -720000.0, 29830.0, 685.5976, 'S');
INSERT INTO TableThermoDataEntry (ThermoDataIdx, TMin, TMax, CP1, CP2, CP3, CP4, CP5, CP6, CP7, B1, B2) VALUES (22, 200.0, 1000.0, 7031601.47, -87704.1598, 419.588649, -0.905873846, 0.001138287119, -7.35892605e-07, 1.922732625e-10, 343161.134, -2394.229365);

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
